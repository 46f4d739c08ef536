/*
 * Displays one pet in an inventory slot: icon, level, enchant level, grade, gem sockets, and the
 * in-use, PVP, selection and disabled marks. OnCreate caches the child widgets. Only Icon and
 * Level_Value are required; each other part is looked up only when its child exists, so the same
 * component serves slot prefabs that lack some parts. SetSlotData fills the slot from an owned-pet
 * record, or clears it when given null. SetSlotTableData fills it from a pet table record instead.
 * The mark and overlay setters check their widget first, so they do nothing on slots without that
 * part.
 */
using System.Collections.Generic;
using UnityEngine;
using Shared;

namespace LANLETEC
{
    /// <summary>
    /// 펫 인벤토리 - 펫 정보 보여주는 Slot
    /// </summary>
    public class UIPetInvnSlot : UIBaseInvenSlot
    {
        /// <summary>
        /// Set by SetSlotData and exposed through DBPetData; it becomes null after
        /// SetSlotData(null).
        /// </summary>
        private DbPetData dbPetData = null;     //펫 정보
        public DbPetData DBPetData { get { return dbPetData; } }

        private UISprite petUsed = null;        // 사용중인지?
        private UISprite petPVPUsed = null;     // PVP 사용중인지?
        private UISprite petIcon = null;        // 펫 아이콘
        private UILabel petLevel = null;        // 펫 레벨
        private UILabel petEnchantLv = null;    // 펫 강화 레벨
        private UISprite selectFrame = null;    // 선택 된 테두리 이미지
        private UIItemSlotGemGroup gemGroup = null; //보석

        private GameObject gradeOBJ = null;     //그레이드 이미지
        private UILabel gradeValue = null;      //그레이드 값

        private UISprite slotDisable = null;    //펫 슬롯 비활성

        /// <summary>
        /// True only when the slot has a Disable child and PetDisable(true) has shown it.
        /// </summary>
        public bool IsDisable
        {
            get
            {
                if (slotDisable != null && slotDisable.gameObject.activeSelf)
                {
                    return true;
                }

                return false;
            }
        }
        /// <summary>
        /// Reads the selection frame's active state; false on slots without a frame.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                if (selectFrame)
                {
                    return selectFrame.gameObject.activeSelf;
                }

                return false;
            }
        }

        protected override void OnCreate()
        {
            // Icon and Level_Value are used without a null check, so every slot prefab needs both.
            petIcon         =   transform.Find("Icon").GetComponent<UISprite>();
            petLevel        =   transform.Find("Level_Value").GetComponent<UILabel>();

            if (transform.Find("Enchant_Value") != null)
            {
                petEnchantLv    =   transform.Find("Enchant_Value").GetComponent<UILabel>();
            }

            if (transform.Find("Use_Mark") != null)
            {
                petUsed         =   transform.Find("Use_Mark").GetComponent<UISprite>();
            }

            if (transform.Find("UsePVP_Mark") != null)
            {
                petPVPUsed      =   transform.Find("UsePVP_Mark").GetComponent<UISprite>();
                // The PVP mark starts hidden; in this class only SetPVPUsed changes it.
                petPVPUsed.gameObject.SetActive(false);
            }

            if (transform.Find("Select_Slot") != null)
            {
                selectFrame     =   transform.Find("Select_Slot").GetComponent<UISprite>();
                ActiveSelect(false);
            }
            
            if (transform.Find("Gem") != null)
            {
                gemGroup = transform.Find("Gem").gameObject.AddComponent<UIItemSlotGemGroup>() as UIItemSlotGemGroup;
                // The gem group gets two socket child names, and ActiveHole(null) starts it with
                // no sockets shown.
                gemGroup.InitGemGroup(new string[] { "Slot1", "Slot2" });

                gemGroup.ActiveHole(null);
            }

            if (transform.Find("Grade") != null)
            {
                gradeOBJ = transform.Find("Grade").gameObject;
                gradeValue = transform.Find("Grade/Value").GetComponent<UILabel>();
            }

            if (transform.Find("Disable") != null)
            {
                slotDisable = transform.Find("Disable").GetComponent<UISprite>();
                slotDisable.gameObject.SetActive(false);
            }
        }

        //  펫 정보 할당
        public void SetSlotData(DbPetData data)
        {
            if (data != null)
            {
                dbPetData = data;

                // itemTID and itemUID are inherited slot fields, set to the pet's table ID and
                // unique ID.
                itemTID = dbPetData.PetTID;
                itemUID = dbPetData.PetUID;

                RecPetTable petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(data.PetTID);
                // The object is renamed to the pet UID; an empty slot uses -1.
                gameObject.name = itemUID.ToString();

                if (petUsed)
                {
                    // The in-use mark is shown for any EquipPos above 0.
                    SetUsed(data.EquipPos > 0 ? true : false);
                }

                if (petEnchantLv)
                {
                    if (data.Strengthen > 0)
                    {
                        // Strengthen 3 shows +3; zero leaves the label empty.
                        petEnchantLv.text = string.Format("+{0}", data.Strengthen);
                    }
                    else
                    {
                        petEnchantLv.text = string.Empty;
                    }
                }

                SetLevel(data.Level);
                SetIcon(petTable.PetIcon);

                // Socket count and the two socket values are copied into an ItemInfo, which the
                // gem group takes. With no sockets, null is passed instead, which leaves the holes
                // cleared.
                ItemInfo itemInfo = new ItemInfo();
                itemInfo.HoleCnt = data.SocketCnt;
                itemInfo.Socket1 = data.Socket1;
                itemInfo.Socket2 = data.Socket2;

                if (gemGroup)
                {
                    gemGroup.ActiveHole(data.SocketCnt > 0 ? itemInfo : null);
                }
                itemInfo = null;

                if (gradeOBJ)
                {
                    gradeOBJ.SetActive(true);
                    // The grade is shown as a plain number, for example 4.
                    gradeValue.text = petTable.Grade.ToString();
                }
            }
            else
            {
                // Clearing resets the visible parts; the selection frame and the inherited itemTID
                // and itemUID are not changed.
                dbPetData = null;
                gameObject.name = "-1";
                SetUsed(false);
                SetPVPUsed(false);
                SetLevel(0);
                SetIcon(string.Empty);

                if (petEnchantLv)
                {
                    petEnchantLv.text = string.Empty;
                }

                if (gemGroup)
                {
                    gemGroup.ActiveHole(null);
                }

                if(gradeOBJ)
                {
                    gradeOBJ.gameObject.SetActive(false);
                }

                if(slotDisable)
                {
                    slotDisable.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// PET 도감 Slot 정보로 바꾸기
        /// </summary>
        /// <param name="petTable"></param>
        public void SetSlotTableData(RecPetTable petTable)
        {
            // Catalog view: only the table ID is set. dbPetData, itemUID and the PVP and disable
            // marks keep their earlier state.
            itemTID = petTable.TID;

            gameObject.name = itemTID.ToString();

            if (petUsed)
            {
                SetUsed(false);
            }

            if (petEnchantLv)
            {
                petEnchantLv.text = string.Empty;
            }

            // Shows the table's CharLv; a value of 0 or less leaves the label empty through
            // SetLevel.
            SetLevel(petTable.CharLv);
            SetIcon(petTable.PetIcon);


            if (gemGroup)
            {
                gemGroup.ActiveHole(null);
            }

            if (gradeOBJ)
            {
                gradeOBJ.SetActive(true);
                gradeValue.text = petTable.Grade.ToString();
            }
        }

        // Icon 테두리 Active On/Off
        public void ActiveSelect(bool active)
        {
            if (selectFrame)
            {
                selectFrame.gameObject.SetActive(active);
            }
        }

        //  UI On/Off
        public void SetUsed(bool used)
        {
            if (petUsed)
            {
                petUsed.gameObject.SetActive(used);
            }
        }

        //  UI On/Off
        public void SetPVPUsed(bool used)
        {
            if (petPVPUsed)
            {
                petPVPUsed.gameObject.SetActive(used);
            }
        }

        //  펫 레벨
        public void SetLevel(int level)
        {
            // Level 0 or below leaves the label empty; level 12 becomes Lv.12.
            if (level > 0)
            {
                // The inherited stringBuilder is reused, so it is emptied before formatting.
                stringBuilder.Remove(0, stringBuilder.Length);
                stringBuilder.AppendFormat("Lv.{0}", level);
                petLevel.text = stringBuilder.ToString();
            }
            else
            {
                petLevel.text = string.Empty;
            }
        }

        //  펫 이미지 설정
        public void SetIcon(string iconName)
        {
            // SetSlotData(null) passes an empty name here.
            petIcon.spriteName = iconName;
        }

        /// <summary>
        /// 펫 비활성화 셋팅
        /// </summary>
        /// <param name="disable"></param>
        public void PetDisable(bool disable)
        {
            // Toggles the overlay that IsDisable reports.
            if (slotDisable != null)
            {
                slotDisable.gameObject.SetActive(disable);
            }
        }
    }
}
