/*
 * Drives the PvP league lobby screen: a header with the player's character, main pet, points,
 * record and rank, a countdown to the next ranking reset, the medal balance that gates the Start
 * button, and a tabbed scroll list that shows either reward tables or ranking lists. Tab clicks
 * arrive through OnClickToggle, which either draws cached data from KGlobalData or sends a
 * game-server request behind a wait popup. The reward and ranking tabs share one scroll panel.
 * displayingFriendRank records which ranking list was last drawn, so a profile click searches the
 * same list. Medal purchases and reward claims go to the game server, and leaving also tells the
 * battle server when that session is connected.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Net;
using Nettention.Proud;
using Shared;
using System;

namespace LANLETEC
{

	public class UIPVPLeague : UIBaseRootEx
	{
	    public UIToggleGroup TabGroup { get; private set; }

        /// <summary>
        /// Holds the match popup opened by OnClickStart; the popup sets this back to null through
        /// its root reference when it closes.
        /// </summary>
        public UIPVPLeaguePopup popup { get; set; }

        /// <summary>
        /// Chooses the cached list that OnClickUserProfile searches: true means friendRankingList,
        /// false means rankingList. Display_TopRankingList and Display_FriendRankingList set it as
        /// soon as they start drawing.
        /// </summary>
        public bool displayingFriendRank { get; set; }

	    protected override void OnCreate()
	    {
	        base.OnCreate();

			SetChildButtonMessage("View/Anchor_Left/Back_Btn", "OnClickBack");
	        SetChildButtonMessage("View/Anchor_Right/Pet_Btn", "OnClickPet");
            SetChildButtonMessage("View/Anchor_Right/Skill_Btn", "OnClickSkill");
	        SetChildButtonMessage("View/Anchor_Right/Start_Btn", "OnClickStart");
            SetChildButtonMessage("View/Anchor_Right/Reward_Btn", "OnClickReward");
            SetChildButtonMessage("View/Anchor_Right/Medal/Ruby_Icon", "OnClickBuyMedal");


            TabGroup = GetComponentInChildren<UIToggleGroup>();
            // The toggle group reports tab changes to this object, which is how OnClickToggle gets
            // called. Automatic list refresh is switched off, so the list is built once by the
            // explicit ToggleListUpdate call.
            TabGroup.EventReceiver = this.gameObject;

            TabGroup.StartAndAutoToggleListUpdate = false;
            TabGroup.ToggleListUpdate();
	    }
        protected override void OnEnable()
        {
            base.OnEnable();

            // Reset on every enable, so a profile lookup uses the friend list until a top-ranker
            // list is drawn again.
            displayingFriendRank = true;


            TabGroup.SelectToggle("Tab_RankReward");

            // Cancelling first stops a second repeating call from stacking when the screen is
            // enabled again. The countdown then refreshes right away and every second after that.
            CancelInvoke("Display_RewardTime");
            InvokeRepeating("Display_RewardTime", 0, 1);

            Display_Info();
            Display_Medal();
        }

		public void Display_Info() {
            var MyCharInfo = KGlobalData.Ins.MyUserData.MyCharInfo;
            var SelectPet = KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.MAIN);

            RecPetTable recPetTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(SelectPet.PetTID);
            RecPcBaseTable recPcBaseTable = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord(MyCharInfo.CharDisplayInfo.Class);

            SetChildSpriteName("View/Anchor_Right/Info/Player/Icon", recPcBaseTable.FaceIcon);
            SetChildSpriteName("View/Anchor_Right/Info/Pet/Icon", recPetTable.PetIcon + "_default");
            SetChildLabel("View/Anchor_Right/Info/Player/Text", string.Format(KLangManager.Ins.GetData("Client_UI_Profile"), MyCharInfo.CharDisplayInfo.Level, MyCharInfo.CharDisplayInfo.NickName));

            var myRanking = KGlobalData.Ins.myRanking;

            // N0 adds group separators for the current culture, so 12345 shows as 12,345.
            SetChildLabel("View/Anchor_Right/Info/Info/Point_Text", myRanking.TotalPoint.ToString("N0"));
            SetChildLabel("View/Anchor_Right/Info/Info/WinLose_Text",
                string.Format(KLangManager.Ins.GetData("Client_UI_WinLose"), myRanking.Win, myRanking.Lose));
            SetChildLabel("View/Anchor_Right/Info/Info/Victory_Text",  
                string.Format(KLangManager.Ins.GetData("Client_UI_ConsecutiveWin"), myRanking.ConsecutiveWin));

			string RankText = string.Empty;
            // Ranking -1 marks an unranked player. Otherwise Ranking is zero-based and is shown
            // one higher, so a stored 0 displays as rank 1, next to the percent ranking.
            if (myRanking.Ranking == -1)
            {
                RankText = KLangManager.Ins.GetData("Client_UI_Nothing");
            } else
            {
				string Format = KLangManager.Ins.GetData("Client_UI_PVPLeague_MyRank");
				RankText = string.Format(Format, myRanking.Ranking + 1, myRanking.PercentRanking);
			}
			SetChildLabel("View/Anchor_Right/Info/Info/Rank_Text", RankText);
			string PlayCntText = KLangManager.Ins.GetData("Client_PVPLeague_Item_Count");
			SetChildLabel("View/Anchor_Right/Info/Info/PlayCount_Text", string.Format(PlayCntText, myRanking.ParticipateCnt));
        }

        public override void OnBackKey()
        {
            OnClickBack();
        }

        private void ProcessClose()
        {
            // The battle server gets a return-to-lobby request only while its session is
            // connected. The re-battle flag is cleared in every case.
            if (ServerSessionTemplate<BattleServerSession>.Ins.IsConnection)
            {
                PvPC2S.Proxy proxy = TemplateServerEvent<BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy;
                proxy.ReturnToLobbyReq(HostID.HostID_Server, RmiContext.ReliableSend);
            }

            KGlobalData.Ins.isRePVPBattleStart = false;
        }

	    protected void OnClickBack()
	    {
            ProcessClose();
	        CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_LOBBY;
	    }

        private void OnClickBuyMedal()
        {
            ProcessClose();
            KMessageBoxUI.ins.ShowConfirmPopupMsgBox(
                KLangManager.Ins.GetData("UI_PVPLeague_Label_BuyPVPMedal"), 
                KLangManager.Ins.GetData("UI_PVPLeague_Label_BuyPVPMedal_Confirm"),
                "500",
                string.Empty,
                null,
                delegate(bool ok)
                {
                    if (ok)
                    {
                        // Because a coroutine runs up to its first yield at once, RecvMedal has
                        // already installed its reply handler by the time BuyShopItemReq is sent
                        // on the next line.
                        StartCoroutine(RecvMedal());
                        GameC2S.Proxy proxy = TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy;
                        proxy.BuyShopItemReq(HostID.HostID_Server, RmiContext.ReliableSend, 20006);
                    }
                });
        }

        private void Display_RewardTime()
        {
            TimeSpan remainTimeSpan = KGlobalData.Ins.ClearPVPTime - System.DateTime.UtcNow;

            // ClearPVPTime is a shared UTC deadline. Once it has passed, it moves forward seven
            // days, so the countdown rolls over to the next weekly reset instead of staying
            // expired.
            if (KGlobalData.Ins.ClearPVPTime < System.DateTime.UtcNow)
            {
                KGlobalData.Ins.ClearPVPTime = KGlobalData.Ins.ClearPVPTime.AddDays(7);
            }

            string Format = KLangManager.Ins.GetData("Client_UI_PVPLeague_RemainClearRankingTime");
            // The format gets the days, hours, minutes and seconds of the span. With 2 days and
            // 3:04:05 left, it receives 2, 3, 4 and 5.
            string RemainText = string.Format(Format,
                                              remainTimeSpan.Days,
                                              remainTimeSpan.Hours,
                                              remainTimeSpan.Minutes,
                                              remainTimeSpan.Seconds);
            SetChildLabel("View/Anchor_Right/RankingClearTime", RemainText);
        }

        public void Display_Medal()
        {
            // Regular and bonus medals are pooled. Any positive total shows the count and enables
            // Start. At zero, the Ruby icon, which OnCreate wires to OnClickBuyMedal, replaces the
            // count, and Start is disabled.
            int Medal = (KGlobalData.Ins.MyUserData.MyWallet.PvPMedalPoint +
                        KGlobalData.Ins.MyUserData.MyWallet.BonusPvPMedalPoint);

            if (Medal > 0)
            {
                string Format = KLangManager.Ins.GetData("Client_UI_Medal");
                var text = string.Format(Format, Medal, 5);
                SetChildEnable("View/Anchor_Right/Medal/Medal_Icon", true);
                SetChildEnable("View/Anchor_Right/Medal/Ruby_Icon", false);
                SetChildLabel("View/Anchor_Right/Medal/Medal_Icon/Label", text);
                SetChildImageButtonEnable("View/Anchor_Right/Start_Btn", true);
            }
            else
            {
                SetChildEnable("View/Anchor_Right/Medal/Medal_Icon", false);
                SetChildEnable("View/Anchor_Right/Medal/Ruby_Icon", true);
                SetChildImageButtonEnable("View/Anchor_Right/Start_Btn", false);
            }
        }

	    private void OnClickToggle(UIToggle ActiveToggle)
	    {
	        // Tabs are matched by GameObject name, so renaming a tab object makes its click fall
	        // through every branch and draw nothing.
	        if (ActiveToggle.name == "Tab_RankReward")
	        {
				Display_RankingReward();
	        }
	        else if(ActiveToggle.name == "Tab_ParticiReward")
	        {
				Display_ParticipationReward();
			}
	        else if(ActiveToggle.name == "Tab_TopRanker")
	        {							
				// When the timeout flag allows it, a new ranking request is sent behind a wait
				// popup and nothing is drawn here. Otherwise the cached rankingList is drawn at
				// once.
				if (TimeTask.UIPVPLeagueRankListReqTimeoutEnable == true)
	            {
					CUIHomeManager.Ins.OpenNetWaitPopup();
	                GameC2S.Proxy proxy = TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy;
	                proxy.GetPvPRankingReq(HostID.HostID_Server, RmiContext.ReliableSend);
	            }
	            else
	            {
	                Display_TopRankingList();
	            }
	        }
			else if(ActiveToggle.name == "Tab_FriendRanker")
			{
				// A fresh request is sent only when the timeout flag allows it. Otherwise the
				// cached friend list is redrawn without a request.
				if (TimeTask.UIPVPLeagueFriendListReqTimeoutEnable == true)
	            {
					CUIHomeManager.Ins.FriendRankingDataDone = true;
					CUIHomeManager.Ins.OpenNetWaitPopup();
	                GameC2S.Proxy proxy = TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy;
	                proxy.FriendListReq(HostID.HostID_Server, RmiContext.ReliableSend);
				}
	            else
	            {
	                Display_FriendRankingList();
	            }
			}                        
	    }

        #region 보상확인 로직
        public void Display_RankingReward()
        {
			StartCoroutine(DoDisplayRewardList(SingletonSD<PVPRankTable, int, RecPVPRankTable>.Ins.GetTableListByOneTwo(1), "UI/IxroLia/PVP/PVPLeagueRankItem"));
        }

        public void Display_ParticipationReward()
        {
			StartCoroutine(DoDisplayRewardList(SingletonSD<PVPRankTable, int, RecPVPRankTable>.Ins.GetTableListByThree(1), "UI/IxroLia/PVP/PVPLeaguePartiItem"));			
		}
        #endregion


        #region 랭킹 목록
        public void Display_TopRankingList()
        {
			StartCoroutine(DoDisplayRankList(KGlobalData.Ins.rankingList, false));
			// The flag changes immediately, even though the coroutine draws the list one frame
			// later.
			displayingFriendRank = false;
        }

        public void Display_FriendRankingList()
        {
            StartCoroutine(DoDisplayRankList(KGlobalData.Ins.friendRankingList, true));
			displayingFriendRank = true;
        }

        protected void OnClickUserProfile(GameObject clickedObject)
        {
            // The button can sit on a child of the row, so the row component is looked up through
            // the parents of the clicked object. A click outside a row does nothing.
            UIPVPLeagueUser user = clickedObject.GetComponentInParent<UIPVPLeagueUser>();
			if(user == null)
			{
				return;
			}
            
            List<CharacterData> list = null;
            // The search uses whichever list was last drawn and matches on CharUID. If the
            // character is no longer in that list, no popup opens.
            if (!displayingFriendRank)
	        {
				list = KGlobalData.Ins.rankingList;
	        }
	        else
	        {
				list = KGlobalData.Ins.friendRankingList;
	        }

			if(list == null)
			{
				return;
			}
			
			CharacterData ranking = list.Find(delegate(CharacterData element)
			{
				return element.CharUID == user.charUID;
			});

            if(ranking != null)
            {
                // The profile prefab gets a new UIPVPLeagueUserProfilePopup component, which is
                // filled from the matched entry.
                var Popup = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/PVP/PVPLeagueUserProfilePopup", false) as UnityEngine.Object;
                GameObject Object = (GameObject)UnityEngine.Object.Instantiate(Popup);
                UIPVPLeagueUserProfilePopup Dialog = Object.AddComponent<UIPVPLeagueUserProfilePopup>();
				Dialog.SetData(ranking);
            }
        }
        #endregion

        #region 보상받기 버튼
        private void OnClickReward()
        {
			// This only sends the reward claim behind a wait popup; nothing is drawn here.
			CUIHomeManager.Ins.OpenNetWaitPopup();
            GameC2S.Proxy proxy = TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy;
            proxy.GetPvPRewardReq(HostID.HostID_Server, RmiContext.ReliableSend);
        }

		public void PVPRewardResult(int RewardItemTID, int pvpRanking, int ParticipateItemTID,
			short pvpParticipateCnt, bool Success)
		{
            var Popup = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/PVP/PVPLeagueRewardPopup", false) as UnityEngine.Object;
            GameObject Object = (GameObject)UnityEngine.Object.Instantiate(Popup);
			// The component already on the prefab is used when present, otherwise one is added.
			// The reward data is then passed through unchanged.
			UIPVPLeagueRewardPopup Dialog = Object.GetComponent<UIPVPLeagueRewardPopup>();
			if(Dialog == null){
				Dialog = Object.AddComponent<UIPVPLeagueRewardPopup>();
			}
			Dialog.SetData(RewardItemTID, pvpRanking, ParticipateItemTID,
				pvpParticipateCnt, Success);
		}
        #endregion

        #region 탭 버튼들
        protected void OnClickPet()
        {
            CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_PETINVEN;
        }

        protected void OnClickSkill()
        {
            CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_SKILLTREE;
        }

        protected void OnClickStart()
        {
            // If the prefab is missing, the Start button does nothing. Otherwise the popup is
            // stored in popup and given this screen as root, which it uses to clear that reference
            // on close.
            var Popup = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/PVP/PVPLeaguePopup", false) as UnityEngine.Object;
            if (Popup == null)
            {
                return;
            }

            GameObject Object = (GameObject)UnityEngine.Object.Instantiate(Popup);
            popup = Object.GetComponent<UIPVPLeaguePopup>();
            popup.root = this;
        }
        #endregion

        #region 코루틴
        IEnumerator DoDisplayRewardList(System.Collections.Generic.List<RecPVPRankTable> RecPVPRankList, string PrefabName)
        {
			// The rest of the work runs one frame after StartCoroutine.
			yield return null;

            // Reward and ranking tabs share this one scroll panel, so each draw sets its own cell
            // height (55 here, 70 for rankings) and its own row prefab.
            UIDraggablePanel2 Panel = base.transform.FindChild("Anchor_Left/ScrollView").GetComponent<UIDraggablePanel2>();
            Panel.CellHeight = 55;

			// MinValue and MinPercent carry each range's lower bound over from the previous row,
			// so rows must be in ascending Value order within each reward type. For type 1 with
			// Values 1, 3 and 10, the rows read as rank 1, then 2 to 3, then 4 to 10.
			int MinValue = 0;
			float MinPercent = 0;
			List<string> RankTextList = new List<string>();
			for (int i = 0; i < RecPVPRankList.Count; i++) {
				RecPVPRankTable RecPVPRank = RecPVPRankList[i];
				RecItemTable RecItem = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(RecPVPRank.ItemTID);

				string RankText = string.Empty;
				if (RecPVPRank.RewardType == 1 || RecPVPRank.RewardType == 2){
					if (RecPVPRank.RewardType == 1){
						int MaxValue = (int)RecPVPRank.Value;
						if (MinValue == 0){
							string Format = KLangManager.Ins.GetData("Client_PVPLeague_Item_Rank");
							RankText = string.Format(Format, MaxValue);
						}
						else{
							string Format = KLangManager.Ins.GetData("Client_PVPLeague_Item_Rank_Range");
							RankText = string.Format(Format, MinValue, MaxValue);
						}
						MinValue = MaxValue + 1;
					} else if(RecPVPRank.RewardType == 2){
						string Format = KLangManager.Ins.GetData("Client_PVPLeague_Item_RankF_Range");
						// Value is scaled by 0.01, so a Value of 500 gives 5. The first percent
						// range starts at 0, and the next one starts at 6.
						float MaxPercent = RecPVPRank.Value * 0.01f;
						RankText = string.Format(Format, MinPercent, MaxPercent);
						MinPercent = MaxPercent + 1f;
					}
				}
				else if (RecPVPRank.RewardType == 3){
					// Type 3 rows show Value as a count. Any other type leaves the rank label
					// empty.
					string Format = KLangManager.Ins.GetData("Client_PVPLeague_Item_Count");
					RankText = string.Format(Format, RecPVPRank.Value);
				}
				RankTextList.Add(RankText);
			}


            Panel.TemplatePrefab = ABI.AssetBundleMgr.LoadBundle(PrefabName, false) as GameObject;
            // Row texts are built before the panel is set up. The panel calls this delegate with a
            // row and its index, and that index maps straight into both RecPVPRankList and
            // RankTextList.
            Panel.Init(RecPVPRankList.Count, false, delegate(UIListItem Item, int Index)
            {
                RecPVPRankTable RecPVPRank = RecPVPRankList[Index];
                RecItemTable RecItem = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(RecPVPRank.ItemTID);

                // Rows can be reused, so the component is added only when it is missing, and every
                // field is rewritten on each call.
                UIBaseItemEx Element = Item.Target.GetComponent<UIBaseItemEx>();
                if (Element == null)
                {
                    Element = Item.Target.AddComponent<UIBaseItemEx>();
                }
                Element.SetParent(this);

                Element.SetChildLabel("Rank", RankTextList[Index]);
                Element.SetChildSpriteName("Icon", RecItem.ItemIcon);
                Element.SetChildLabel("Icon/Count", RecItem.Count.ToString("N0"));
            });
            Panel.UpdateCurrentPosition();
            Panel.SetDragAmount(0.0f, 0.0f, false);// 탭을 이동 시 스크롤을 처음으로 이동.
        }

		IEnumerator DoDisplayRankList(System.Collections.Generic.List<CharacterData> rankingList, bool isFriendRank)
		{
			yield return null;

			UIDraggablePanel2 Panel = base.transform.FindChild("Anchor_Left/ScrollView").GetComponent<UIDraggablePanel2>();
            Panel.CellHeight = 70;
			Panel.TemplatePrefab = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/PVP/PVPLeagueUser", false) as GameObject;

            Panel.Init(rankingList.Count, false, delegate(UIListItem Item, int Index)
			{
			    var ranking = rankingList[Index];

                var SelectPet = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(ranking.PetTID);
			    // Both of these lookups only log an error on a missing record. The icon
			    // assignments further down then fall back to an empty name.
			    if (SelectPet == null){
                    Debug.LogError("PetTID가 잘못되었다.");
                }

                var Player = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord(ranking.JobClass);
			    if (Player == null){
                    Debug.LogError("Class가 잘못되었다.");
                }

				UIPVPLeagueUser Element = Item.Target.GetComponent<UIPVPLeagueUser>();
				if (Element == null){
					Element = Item.Target.AddComponent<UIPVPLeagueUser>();
				}
				Element.SetParent(this);

                // isFriendRank must be set before no, and no before point, because those setters
                // read them to choose which widgets to show.
                Element.isFriendRank = isFriendRank;
                Element.name = (Index + 1).ToString();
                Element.transform.localPosition = Vector3.zero;
                
                Element.no = (isFriendRank) ? ranking.Ranking : Index + 1;
                // In friend lists the number is the list position, or -1 when the friend is
                // unranked. In the top list it is the server's zero-based Ranking plus one.
                if (isFriendRank)
                {
                    Element.no = (ranking.Ranking == -1) ? ranking.Ranking : Index + 1;
                }
                else
                {
                    Element.no = ranking.Ranking + 1;
                }
				Element.point = string.Format(KLangManager.Ins.GetData("Client_UI_UIPVPLeague_Point"), ranking.TotalPoint);
				Element.user = ranking.Nickname;
				Element.playerIcon = (Player != null) ? Player.FaceIcon : string.Empty;
                Element.accountUID = ranking.AccountUID;
                Element.charUID = ranking.CharUID;
                Element.petIcon = (SelectPet != null) ? SelectPet.PetIcon + "_default" : string.Empty;
		    });
		}
        #endregion

        #region 메달 구매영수증 수신
        IEnumerator RecvMedal()
		{
			// The reply handler captures serverState, and the loop below checks it once per frame.
			// The loop ends when the handler sets Success or Fail.
			ServerState serverState = ServerState.Ready;

			List<GambleItemOutput> resultItemList = null;
			CUIHomeManager.Ins.OpenNetWaitPopup();
			// Assigning the handler replaces any earlier BuyShopItemRet handler on the shared
			// stub. An errorCode of zero counts as success. Any other code stays in KErrorCodeMgr
			// so the failure toast can show its message.
			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.BuyShopItemRet = delegate (HostID remote, RmiContext rmiContext, int errorCode, List<GambleItemOutput> outputList)
			{
				KErrorCodeMgr.SetErrorCode(errorCode);
				if (errorCode == 0)
				{
					resultItemList = outputList;
					serverState = ServerState.Success;
				}
				else
				{
					serverState = ServerState.Fail;
				}
				return true;
			};
			while (serverState == ServerState.Ready)
			{
				yield return null;
			}
			CUIHomeManager.Ins.CloseNetWaitPopup();

			if (serverState == ServerState.Success)
			{
				UIToast.Show(KLangManager.Ins.GetData("Client_ItemShop_BuySuccess"));
			}
			else if (serverState == ServerState.Fail)
			{
                UIToast.Show(KErrorCodeMgr.ParseMsg());
			}
		}
        #endregion
    }
}
