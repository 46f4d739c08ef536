/*
 * Holds the client-side view of a character: a wallet of currencies and point counters, and a
 * display record with separate equipment and costume item lists. Lookups walk those lists one
 * entry at a time, treat EquipPos 0 as unequipped, and resolve item TIDs through the item table
 * singleton. GetPartsStatus ties these together: for each equip type it adds the worn equipment
 * and costume values, socket values and set membership into a caller-supplied ItemAttributeValue,
 * then adds set bonuses tier by tier. IsItem, GetItemCount and GetItemUID search only
 * EquipItemList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Nettention.Proud;
using ENGINE;

using KClient;

namespace Shared
{
    /// <summary>
    /// Currency and point counters for one account; ActivePoint and PvPMedalPoint each keep their
    /// bonus amount in a separate field.
    /// </summary>
    public class Wallet
    {
        public int accountUID;
        public int Gold                 ;   //골드
        public int Ruby                 ;   //루비
        public int PetUpgradeStone      ;	//펫 강화석
        public int RewardPoint          ;   // 상점을 보여주기 위한 보상포인트. (미션을 대신 함)
        public int FriendshipPoint      ;	// 우정 포인트
        public short ActivePoint        ;	// 활동력
        public short BonusActivePoint   ;	// 보너스 활동력
        public short PvPMedalPoint      ;   // PvP 배틀 메달
        public short BonusPvPMedalPoint ;	// 보너스 PvP 배틀 메달
        public DateTime ResetApAndMedalTime;// 활동력과 배틀메달이 충전되기 시작한 시간
        public int PrivateGP            ;   // 개인 길드포인트
        public long LatelyUpdateActivePointTick;//마지막으로 업데이트한 명예로운 승리 충전 시간. 
        public long LatelyUpdateMedalTick;     //마지막으로 업데이트한 배틀 메달 충전 시간.
        public DateTime LatelyUpdateActivePointTime;

        /// <summary>
        /// Zeroes the currencies and the active-point tick; accountUID, the medal counters, both
        /// reset times and LatelyUpdateMedalTick keep their values.
        /// </summary>
        public void Clear()
        {
            Gold                   = 0	;   //골드
            Ruby				   = 0	;   //루비
            PetUpgradeStone		   = 0	;	//펫 강화석
            RewardPoint			   = 0	;   // 상점을 보여주기 위한 보상포인트. (미션을 대신 함)
            FriendshipPoint		   = 0	;	// 우정 포인트
            ActivePoint			   = 0	;	// 활동력
            BonusActivePoint	   = 0  ;	// 보너스 활동력
            LatelyUpdateActivePointTick = 0;//마지막으로 업데이트한 명예로운 승리 충전 시간. 
            PrivateGP			   = 0  ;   // 개인 길드포인트
        }
        /// <summary>
        /// Base plus bonus activity, for example 30 + 4 gives 34.
        /// </summary>
        public int Stamina => ActivePoint + BonusActivePoint;
    }

    /// <summary>
    /// Everything needed to show a character: base info, equipment and costume lists, and PvP team
    /// and slot.
    /// </summary>
    public class DisplayCharInfo
    {
        public bool                 IsBot           ;
        public int					PvPTeam         ; // PvP에서 사용 : AWAY or HOME
        public int					PvPSlot         ; // PvP 방에서 자리

        public List<ItemInfo>       EquipItemList   ; // 방패, 갑옷, 팔, 넥, 반지
        public List<ItemInfo>       CostumeItemList ; // 무기, 얼굴, 망토, 코스튬
        public CharacterInfo        CharDisplayInfo ;
        
        public DisplayCharInfo()
        {
            CharDisplayInfo = new CharacterInfo();
            EquipItemList   = new List<ItemInfo>();
            CostumeItemList = new List<ItemInfo>();
        }

        /// <summary>
        /// Empties both lists in place but sets CharDisplayInfo to null, so it has to be assigned
        /// again before anything reads it.
        /// </summary>
        public void Init()
        {
            CharDisplayInfo = null;
            EquipItemList.Clear();
            CostumeItemList.Clear();
            PvPTeam = 0;
            PvPSlot = 0;
            IsBot   = false;
        }

        /// <summary>
        /// Returns the item-table prefab name of the first entry in the chosen list whose EquipPos
        /// equals type, or an empty string when none matches.
        /// </summary>
        public string GetEquipPartsName(eEquipType type, bool costume = false)
        {
            List<ItemInfo> checkList = costume ? CostumeItemList : EquipItemList;

            for ( int i = 0 ; i < checkList.Count ; i++ )
            {
                ItemInfo itemInfo = checkList[i];
                if (itemInfo.EquipPos == 0) continue;
                if(itemInfo.EquipPos == (int)type)
                {
                    return SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemInfo.ItemTID).ItemPrefab;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Same search as GetEquipPartsName but returns the entry itself; eEquipType.None returns
        /// null before any list is scanned.
        /// </summary>
        public ItemInfo GetEquipItemInfo(eEquipType type, bool costume = false)
        {
            if (eEquipType.None == type) return null;

            List<ItemInfo> checkList = costume ? CostumeItemList : EquipItemList;
            for (int i = 0; i < checkList.Count; i++)
            {
                ItemInfo itemInfo = checkList[i];
                if (itemInfo.EquipPos == 0) continue;
                if (itemInfo.EquipPos == (int)type)
                {
                    return itemInfo;
                }
            }
            return null;
        }

        // 내가 입고있는 파츠들의 리스트를 가져온다.
        public List<int> GetEquipItemList()
        {
            // Collects TIDs of equipped entries only, equipment first and costumes after.
            List<int> itemList = new List<int>();

            for (int i = 0; i < EquipItemList.Count; i++)
            {
                var item = EquipItemList[i];
                if (item.EquipPos == 0) continue; itemList.Add(item.ItemTID);
            }

            for (int i = 0; i < CostumeItemList.Count; i++)
            {
                var item = CostumeItemList[i];
                if (item.EquipPos == 0) continue; itemList.Add(item.ItemTID);
            }
            return itemList;
        }

        /// <summary>
        /// Matches by ItemUID whether or not the entry is equipped; null when absent.
        /// </summary>
        public ItemInfo GetItemInfo(int UID, bool costume)
        {
            List < ItemInfo > checkList = costume ? CostumeItemList : EquipItemList;
            for ( int i = 0 ; i < checkList.Count ; i++ )
            {
                if(checkList[i].ItemUID == UID)
                    return checkList[i];
            }
            return null;
        }
        /// <summary>
        /// Equipment is searched first, so a UID present in both lists resolves to the equipment
        /// entry.
        /// </summary>
        public ItemInfo GetItemInfo(int UID)
        {
            ItemInfo itemInfo = GetItemInfo(UID, false);
            if (itemInfo == null)
                itemInfo = GetItemInfo(UID, true);
            return itemInfo;
        }

        // 요구 개수 만큼 아이템이 있는지 체크하기 (서버로 패킷 보낸다)
        public bool IsItem(int TID, int itemCnt)
        {
            // Subtracts the stack of each matching EquipItemList entry until the request is
            // covered: needing 5 with stacks 3 and 2 goes 5, 2, 0 and returns true; with no
            // matching entry the result is false even when itemCnt is 0.
            int reqCnt = itemCnt;
            for (int i = 0; i < EquipItemList.Count; i++)
            {
                ItemInfo itemInfo = EquipItemList[i];
                if (itemInfo.ItemTID == TID)
                {
                    reqCnt -= itemInfo.Stack;
                    if (reqCnt <= 0) return true;
                }
            }
            return false;
        }

        // 해당 TID의 아이템이 유저가 보유한 개수를 return 한다. 0이면 보유하지 않은 것.
        public int GetItemCount(int TID)
        {
            // Returns the Stack of the first matching entry only, not a sum over entries sharing
            // the TID.
            for (int i = 0; i < EquipItemList.Count; i++)
            {
                if (EquipItemList[i].ItemTID == TID)
                {
                    return EquipItemList[i].Stack;
                }
            }
            return 0;
        }

        // 해당 TID의 아이템 UID를 차감 전 return 한다.
        public int GetItemUID(int TID, int itemCnt)
        {
            // Picks the first entry of this TID whose single stack covers itemCnt; stacks of 3 and
            // 4 give 0 for a request of 5.
            for (int i = 0; i < EquipItemList.Count; i++)
            {
                if (EquipItemList[i].ItemTID == TID && EquipItemList[i].Stack >= itemCnt)
                {
                    return EquipItemList[i].ItemUID;
                }
            }
            return 0;
        }

        public void RemoveItem( int UID, bool costume)
        {
            List<ItemInfo> checkList = costume ? CostumeItemList : EquipItemList;
            for (int i = 0; i < checkList.Count; i ++)
            {
                if( UID == checkList[i].ItemUID)
                {
                    // Removes the first match and stops at once, so the loop never runs on over
                    // the list it has just changed.
                    checkList.Remove(checkList[i]);
                    break;
                }
            }
        }

        //카드 갱신
        public void UpdateItem(UpdateItemStack updateItemStack)
        {
            // Looks in equipment, then costumes; a UID found in neither is ignored. ItemTID,
            // ItemLv, CurExp and EquipPos are not touched.
            ItemInfo itemInfo = GetItemInfo(updateItemStack.ItemUID, false);
            if (itemInfo == null)
            {
                itemInfo = GetItemInfo(updateItemStack.ItemUID,  true);
            }
            if ( itemInfo != null)
            {
                itemInfo.Stack      = updateItemStack.Stack     ;
                itemInfo.HoleCnt    = updateItemStack.HoleCnt   ;
                itemInfo.Socket1    = updateItemStack.Socket1   ;
                itemInfo.Socket2    = updateItemStack.Socket2   ;
                itemInfo.Option1    = updateItemStack.Option1   ;
                itemInfo.Option2    = updateItemStack.Option2   ;
                itemInfo.Option3    = updateItemStack.Option3   ;
            }
        }

        /// <summary>
        /// Adds into itemValue without resetting it, so its starting state is up to the caller.
        /// </summary>
        public void GetPartsStatus(ref ItemAttributeValue itemValue)
        {
            Dictionary<int, int> itemSetDic = new Dictionary<int, int>();
            // Walks equip type values 0 through 8, skipping the one equal to eEquipType.None; each
            // type is checked once in equipment and once in costumes.
            for (int i = 0; i < 9; i++)
            {
                if (eEquipType.None == (eEquipType)i) continue;

                // 착용한 파츠의 옵션 능력치 계산
                ItemInfo itemInfo = GetEquipItemInfo((eEquipType)i);
                if (itemInfo != null)
                {
                    var record = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemInfo.ItemTID);
                    itemValue.SetVaule(itemInfo);

                    // 소켓 장착중인거 계산
                    if (itemInfo.HoleCnt > 0)
                    {
                        // Sockets count only when the item has holes; a socket ID of 0 or less
                        // means empty.
                        if (itemInfo.Socket1 > 0) itemValue.SetSocketVaule(itemInfo.Socket1);
                        if (itemInfo.Socket2 > 0) itemValue.SetSocketVaule(itemInfo.Socket2);
                    }

                    // 착용한 아이템의 세트갯수를 계산
                    SetItemSet(record.Class, itemInfo.ItemTID, ref itemSetDic);
                }

                // 착용한 코스튬의 옵션 능력치 계산
                itemInfo = GetEquipItemInfo((eEquipType)i, true);
                if (itemInfo != null)
                {
                    // Costume pieces add their own values and set membership but, unlike
                    // equipment, no socket values.
                    itemValue.SetVaule(itemInfo);
                    var record = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemInfo.ItemTID);

                    // 착용한 아이템의 세트갯수를 계산
                    SetItemSet(record.Class, itemInfo.ItemTID, ref itemSetDic);
                }
            }

            // 세트 옵션 계산
            foreach (KeyValuePair<int, int> item in itemSetDic)
            {
                // Only sets with at least two worn pieces give a bonus; a lone piece adds nothing.
                if (item.Value >= 2)
                {
                    // Key : ItemSetType, Value : 갯수
                    for (int i = 1; i <= item.Value; i++)
                    {
                        // Tiers from 1 up to the worn count all apply: three pieces of one set add
                        // the options of tiers 1, 2 and 3.
                        var record = SingletonSD<ItemOptionGroupTable, int, RecItemOptionGroupTable>.Ins.GetRecord(item.Key, i);
                        if (record != null)
                        {
                            RecItemOptionTable[] itemOptionArray = new RecItemOptionTable[3];
                            itemOptionArray[0] = SingletonSD<ItemOptionTable, int, RecItemOptionTable>.Ins.GetRecord(record.Option1);
                            itemOptionArray[1] = SingletonSD<ItemOptionTable, int, RecItemOptionTable>.Ins.GetRecord(record.Option2);
                            itemOptionArray[2] = SingletonSD<ItemOptionTable, int, RecItemOptionTable>.Ins.GetRecord(record.Option3);

                            for (int j = 0; j < itemOptionArray.Length; j++)
                            {
                                if (itemOptionArray[j] != null)
                                {
                                    // Each found option adds its MaxValue to the attribute slot
                                    // indexed by its Type.
                                    itemValue.attribute[(int)itemOptionArray[j].Type] += itemOptionArray[j].MaxValue;
                                }
                            }

                            itemOptionArray = null;
                        }
                    }
                }
            }

            itemSetDic.Clear();
            itemSetDic = null;
        }

        /// <summary>
        /// Counts worn pieces per set number, changing the dictionary in place; items the
        /// set-option table does not list for this class are skipped.
        /// </summary>
        private void SetItemSet( byte charClass, int itemTID, ref Dictionary<int, int> itemSet)
        {
            var ItemSetNumber = 0;
            if (SingletonSD<ItemSetOptionTable, int, RecItemSetOptionTable>.Ins.IsHave(charClass, itemTID, out ItemSetNumber))
            {
                // The first piece of a set starts its count at 1; later pieces increment it.
                if (!itemSet.ContainsKey(ItemSetNumber))
                    itemSet.Add(ItemSetNumber, 1);
                else
                {
                    int value = itemSet[ItemSetNumber];
                    value++;
                    itemSet[ItemSetNumber] = value;
                }
            }
        }
    }
}
