/*
 * Drives the pet PvP lobby screen: a team-formation tab where pets from the owned list are placed
 * into five team slots, a participation-reward tab, and two ranking tabs. OnCreate binds child
 * widgets by path and routes button and toggle clicks back to this object by method name, and
 * OnEnable refreshes the pet list, medal count, countdown and record panel each time the screen is
 * shown. Every change to the team sends the whole five-slot deck to the server. A coroutine waits
 * for the reply and stores the confirmed list in KGlobalData. Starting a match waits the same way,
 * then copies the team into the player's display data and switches the home state to the PvP room.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Nettention.Proud;
using Shared;
using UnityEngine;

namespace LANLETEC
{
	/// <summary>
	/// Screen controller whose state lives partly in its widgets: the team slots' DBPetData is the
	/// current deck, and SelectPetUID links a click in the pet list to a later click on a team
	/// slot.
	/// </summary>
	public class UIPetPVP : UIBaseRootEx
	{
		public enum TAB
		{
			TeamFormation,
			Reward,
			Ranking,
			FriendRanking,
			max
		}
		private UIDraggablePanel2 petDraggablePanel;
		private UIDraggablePanel2 rewardDraggablePanel;
		private UIDraggablePanel2 rankingDraggablePanel;

		private UILabel userName;
		private UILabel userLv;

		private UIToggleGroup toggleGroup;
		private UIToggle teamFormationToggle;
		private UIToggle rewardToggle;
		private UIToggle rankingToggle;
		private UIToggle friendRankingToggle;

		/// <summary>
		/// Uid of the pet picked in the owned-pet list and waiting to be placed; -1 means nothing
		/// is picked, and OnClickMainTeam treats only values above zero as a pick.
		/// </summary>
		private int SelectPetUID { get; set; }

		/// <summary>
		/// The five team slots on the left panel and the five read-only entry icons on the right
		/// info panel, filled in OnCreate with matching indices Pet1..Pet5.
		/// </summary>
		private UIPetInvnSlot[] teamPets = new UIPetInvnSlot[5];
		private UIIconSlot[] entryTeamPets = new UIIconSlot[5];

		/// <summary>
		/// Indexed by the TAB value; ActiveTab shows the Ranking panel at index 2 for both ranking
		/// tabs.
		/// </summary>
		private GameObject[] togglePanels = new GameObject[4];

		/// <summary>
		/// True as soon as any team slot holds a pet, so a team with only one pet is enough for
		/// OnClickStart to send a request.
		/// </summary>
		private bool IsPlaying
		{
			get
			{
				bool bIsPlaying = false;
				for (int i = 0; i < teamPets.Length; i++)
				{
					if (teamPets[i].DBPetData != null)
						bIsPlaying = true;
				}
				return bIsPlaying;
			}
		}
		/// <summary>
		/// Builds the five team slots and entry icons, then caches the scroll views, tabs, labels
		/// and buttons by hierarchy path; a renamed child breaks the matching Find call.
		/// </summary>
		protected override void OnCreate()
		{
			for (int i = 0; i < teamPets.Length; i++)
			{
				// UIButtonMessage calls OnClickMainTeam by name and passes the clicked slot's
				// GameObject, so that method reads the slot back with GetComponent.
				teamPets[i] = transform.Find(string.Format("View/Anchor_Left/TeamFormation/MainTeam/Pet{0}", (i + 1))).gameObject.AddComponent<UIPetInvnSlot>();
				UIButtonMessage btnMsg = teamPets[i].AddComponent<UIButtonMessage>();
				btnMsg.target = gameObject;
				btnMsg.functionName = "OnClickMainTeam";

				entryTeamPets[i] = transform.Find(string.Format("View/Anchor_Right/Info/Pet{0}", (i + 1))).gameObject.AddComponent<UIIconSlot>();
				entryTeamPets[i].NonSlot();

				// Team slots start empty here and are filled later by SetPetTeamSlot once the pet
				// list is drawn.
				teamPets[i].SetSlotData(null);
			}

			petDraggablePanel = transform.Find("View/Anchor_Left/TeamFormation/ScrollView").GetComponent<UIDraggablePanel2>();
			rewardDraggablePanel = transform.Find("View/Anchor_Left/Reward/ScrollView").GetComponent<UIDraggablePanel2>();
			rankingDraggablePanel = transform.Find("View/Anchor_Left/Ranking/ScrollView").GetComponent<UIDraggablePanel2>();

			toggleGroup = transform.Find("View/Anchor_Left/ToggleGroup").GetComponent<UIToggleGroup>();
			toggleGroup.EventReceiver = gameObject;
			toggleGroup.FunctionName = "OnClickToggle";
			teamFormationToggle = transform.Find("View/Anchor_Left/ToggleGroup/Tab_TeamFormation").GetComponent<UIToggle>();
			rewardToggle = transform.Find("View/Anchor_Left/ToggleGroup/Tab_ParticiReward").GetComponent<UIToggle>();
			rankingToggle = transform.Find("View/Anchor_Left/ToggleGroup/Tab_TopRanker").GetComponent<UIToggle>();
			friendRankingToggle = transform.Find("View/Anchor_Left/ToggleGroup/Tab_FriendRanker").GetComponent<UIToggle>();

			togglePanels[0] = transform.Find("View/Anchor_Left/TeamFormation").gameObject;
			togglePanels[1] = transform.Find("View/Anchor_Left/Reward").gameObject;
			togglePanels[2] = transform.Find("View/Anchor_Left/Ranking").gameObject;

			userName = transform.Find("View/Anchor_Right/Info/PCName").GetComponent<UILabel>();
			userLv = transform.Find("View/Anchor_Right/Info/PCLv").GetComponent<UILabel>();

			SetChildButtonMessage("View/Anchor_Left/Back_Btn", "ClickBack");
			SetChildButtonMessage("View/Anchor_Right/Medal/Ruby_Icon", "OnClickBuyMedal");
			SetChildButtonMessage("View/Anchor_Right/Start_Btn", "OnClickStart");

			// The toggle is set before ActiveTab so the tab highlight and the shown panel agree on
			// the first open.
			teamFormationToggle.value = true;
			ActiveTab(TAB.TeamFormation);
		}

		/// <summary>
		/// Runs on every show, so the selection, pet list, medal state, countdown and record panel
		/// are rebuilt from the current KGlobalData each time.
		/// </summary>
		protected override void OnEnable()
		{
			SelectPetUID = -1;

			StartCoroutine(DoDisplayPetList());

			Display_Medal();

			// CancelInvoke first keeps repeated enables from stacking several one-second repeating
			// timers.
			CancelInvoke("Display_RewardTime");
			InvokeRepeating("Display_RewardTime", 0, 1f);

			userName.text = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.NickName;
			userLv.text = string.Format("Lv.{0}", KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Level);

			Display_Info();
		}

		/// <summary>
		/// Fills the right-hand record panel from KGlobalData.myPetRanking; RecvPetPVPMatching
		/// rebuilds that data's DisplayPetList from the team.
		/// </summary>
		public void Display_Info()
		{
			PetPvPRanking myRanking = KGlobalData.Ins.myPetRanking;
			SetChildLabel("View/Anchor_Right/Info/Info/Point_Text", myRanking.TotalPoint.ToString("N0"));
			SetChildLabel("View/Anchor_Right/Info/Info/WinLose_Text", string.Format(KLangManager.Ins.GetData("Client_UI_WinLose"), myRanking.Win, myRanking.Lose));
			SetChildLabel("View/Anchor_Right/Info/Info/Victory_Text", string.Format(KLangManager.Ins.GetData("Client_UI_ConsecutiveWin"), myRanking.StraightWin));

			string strRank = string.Empty;
			// A Ranking of -1 means unranked and shows the "nothing" text; otherwise the
			// zero-based rank is shown one-based, e.g. Ranking 0 displays as rank 1 next to
			// PercentRanking.
			if (myRanking.Ranking == -1)
			{
				strRank = KLangManager.Ins.GetData("Client_UI_Nothing");
			}
			else
			{
				string format = KLangManager.Ins.GetData("Client_UI_PVPLeague_MyRank");
				strRank = string.Format(format, myRanking.Ranking + 1, myRanking.PercentRanking);
			}

			SetChildLabel("View/Anchor_Right/Info/Info/Rank_Text", strRank);

			string format1 = KLangManager.Ins.GetData("Client_PVPLeague_Item_Count");
			SetChildLabel("View/Anchor_Right/Info/Info/PlayCount_Text", string.Format(format1, myRanking.ParticipatingCnt));

			// All five icons are cleared first so a shorter DisplayPetList does not leave icons
			// from an earlier call.
			for (int i = 0; i < entryTeamPets.Length; i++)
			{
				entryTeamPets[i].NonSlot();
			}

			// Each DisplayPetList entry goes into the icon with the same index.
			for (int i = 0; i < myRanking.DisplayPetList.Count; i++)
			{
				DisplayPetInfo info = myRanking.DisplayPetList[i];
				entryTeamPets[i].SetSlot(info);
			}
		}

		/// <summary>
		/// Rebuilds the owned-pet grid one frame after it is started, then refreshes the team slots
		/// from the saved PvP list.
		/// </summary>
		IEnumerator DoDisplayPetList()
		{
			yield return null;

			// Rounds the pet count up to a multiple of six so the last row is full: 14 pets gives
			// 14/6*6 = 12, plus 6 for the remainder 2, so 18 slots; 12 pets gives exactly 12.
			int slotCount = KGlobalData.Ins.MyUserData.PetList.Count / 6 * 6;

			if (KGlobalData.Ins.MyUserData.PetList.Count % 6 > 0)
				slotCount += 6;

			petDraggablePanel.TemplatePrefab = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Pet/Pet_PetSlot", false, ".txt") as GameObject;
			// The callback runs per list item with its data index and reuses any slot and button
			// components already on the item, adding them only on first use.
			petDraggablePanel.Init(slotCount, false,
			(UIListItem item, int idx) =>
			{
				UIPetInvnSlot pet = item.Target.GetComponent<UIPetInvnSlot>();

				if (pet == null)
					pet = item.Target.AddComponent<UIPetInvnSlot>();

				if (item.Target.GetComponent<UIButtonMessage>() == null)
				{
					UIButtonMessage msg = item.Target.AddComponent<UIButtonMessage>();
					msg.target = gameObject;
					msg.functionName = "OnClickMyPetSlot";
				}
				// Slots past the real pet count are padding: their data is cleared and they are
				// renamed "-1".
				if (idx < KGlobalData.Ins.MyUserData.PetList.Count)
				{
					pet.SetSlotData(KGlobalData.Ins.MyUserData.PetList[idx]);

					if (IsPvPPet(KGlobalData.Ins.MyUserData.PetList[idx].PetUID))
					{
						pet.SetPVPUsed(true);
					}
					else
					{
						pet.SetPVPUsed(false);
					}
				}
				else
				{
					pet.SetSlotData(null);
					pet.name = "-1";
				}
			});

			petDraggablePanel.UpdateCurrentPosition();

			SetPetTeamSlot();
		}

		/// <summary>
		/// Shows the reward table, building every rank label first so each entry's text can depend
		/// on the entries before it.
		/// </summary>
		IEnumerator DoDisplayRewardList(List<RecPVPRankTable> RecPVPRankList, string PrefabName)
		{
			yield return null;

			rewardDraggablePanel.CellHeight = 55f;

			int MinValue = 0;
			float MinPercent = 0f;
			List<string> RankTextList = new List<string>();

			// Entries of RewardType 1 carry a top-rank limit and type 2 a percentage limit; any
			// other type gets an empty label, but the list still keeps one label per entry so the
			// indices line up.
			for (int i = 0; i < RecPVPRankList.Count; i++)
			{
				RecPVPRankTable RecPVPRank = RecPVPRankList[i];
				RecItemTable RecItem = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(RecPVPRank.ItemTID);
				string RankText = string.Empty;
				if (RecPVPRank.RewardType == 1 || RecPVPRank.RewardType == 2)
				{
					if (RecPVPRank.RewardType == 1)
					{
						int MaxValue = (int)RecPVPRank.Value;
						// Rank ranges chain: limits 1, 3 and 10 give "1" in the single-rank
						// format, then 2..3, then 4..10, because MinValue becomes the previous
						// limit plus one.
						if (MinValue == 0)
						{
							string Format = KLangManager.Ins.GetData("Client_PVPLeague_Item_Rank");
							RankText = string.Format(Format, MaxValue);
						}
						else
						{
							string Format = KLangManager.Ins.GetData("Client_PVPLeague_Item_Rank_Range");
							RankText = string.Format(Format, MinValue, MaxValue);
						}
						MinValue = MaxValue + 1;
					}
					else if (RecPVPRank.RewardType == 2)
					{
						string Format = KLangManager.Ins.GetData("Client_PVPLeague_Item_RankF_Range");
						// Value is scaled by 0.01, so a Value of 1000 shows as 10; the first
						// percent range starts at 0 and the next starts at 11.
						float MaxPercent = (float)RecPVPRank.Value * 0.01f;
						RankText = string.Format(Format, MinPercent, MaxPercent);
						MinPercent = MaxPercent + 1;
					}
				}
				RankTextList.Add(RankText);
			}

			// The reward list uses the prefab path the caller passes in, while the rank text comes
			// from the RankTextList built above.
			rewardDraggablePanel.TemplatePrefab = (GameObject)ABI.AssetBundleMgr.LoadBundle(PrefabName, false, ".txt");
			rewardDraggablePanel.Init(RecPVPRankList.Count, false,
			(UIListItem Item, int Index) =>
			{
				// Item data is looked up by Index, so RecPVPRankList and RankTextList must keep
				// the same order and length.
				RecPVPRankTable RecPVPRank = RecPVPRankList[Index];
				RecItemTable RecItem = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(RecPVPRank.ItemTID);
				UIBaseItemEx uiitem = Item.Target.GetComponent<UIBaseItemEx>();

				if (uiitem == null)
					uiitem = Item.Target.AddComponent<UIBaseItemEx>();

				uiitem.SetParent(this);
				uiitem.SetChildLabel("Rank", RankTextList[Index]);
				uiitem.SetChildSpriteName("Icon", RecItem.ItemIcon);
				uiitem.SetChildLabel("Icon/Count", RecItem.Count.ToString("N0"));
			});

			rewardDraggablePanel.UpdateCurrentPosition();
			// Scrolls back to the top each time the reward tab is opened.
			rewardDraggablePanel.SetDragAmount(0, 0, false);
		}

		/// <summary>
		/// Fills the shared ranking panel from the given list. isFriendRank is accepted but not
		/// read in this method.
		/// </summary>
		IEnumerator DoDisplayRankList(List<PetPvPRanking> rankingList, bool isFriendRank)
		{
			yield return null;
			rankingDraggablePanel.TemplatePrefab = (GameObject)ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/PetPVP/PetPVPUser", false, ".txt");
			rankingDraggablePanel.Init(rankingList.Count, false,
			(UIListItem Item, int Index) =>
			{
				if (Index <= 0 && Index >= rankingList.Count)
				{
					return;
				}
				PetPvPRanking rankinginfo = rankingList[Index];
				var info = Item.Target.GetComponent<UIPetPVPUser>();
				if (info == null)
				{
					info = Item.Target.gameObject.AddComponent<UIPetPVPUser>();
				}
				info.SetSlot(rankinginfo);
			});
		}

		/// <summary>
		/// Linear search of the saved PvP list for petUID; used to mark pets in the owned grid that
		/// are already in the deck.
		/// </summary>
		public bool IsPvPPet(int petUID)
		{
			List<int> pvpList = KGlobalData.Ins.MyUserData.GetPetPVPList(1);
			for (int i = 0; i < pvpList.Count; i++)
			{
				if (pvpList[i] == petUID)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Copies the saved PvP list into the team slots by position; a uid with no matching pet
		/// data leaves that position empty.
		/// </summary>
		public void SetPetTeamSlot()
		{
			List<int> pvpList = KGlobalData.Ins.MyUserData.GetPetPVPList(1);
			for (int i = 0; i < pvpList.Count; i++)
			{
				DbPetData petData = KGlobalData.Ins.MyUserData.GetPetData(pvpList[i]);
				if (petData != null)
				{
					teamPets[i].SetSlotData(petData);
					teamPets[i].SetPVPUsed(true);
				}
				else
				{
					teamPets[i].SetSlotData(null);
				}
			}
			pvpList = null;
		}

		/// <summary>
		/// Called every second by InvokeRepeating; shows the days, hours, minutes and seconds left
		/// until ClearPVPTime.
		/// </summary>
		private void Display_RewardTime()
		{
			TimeSpan delta = KGlobalData.Ins.ClearPVPTime - DateTime.UtcNow;

			// When the reset time has passed, the stored time in global data moves forward by
			// seven days.
			if (KGlobalData.Ins.ClearPVPTime < DateTime.UtcNow)
				KGlobalData.Ins.ClearPVPTime = KGlobalData.Ins.ClearPVPTime.AddDays(7);

			string str = KLangManager.Ins.GetData("Client_UI_PVPLeague_RemainClearRankingTime");
			string result = string.Format(str, delta.Days, delta.Hours, delta.Minutes, delta.Seconds);
			SetChildLabel("View/Anchor_Right/RankingClearTime", result);
		}

		/// <summary>
		/// Medal total is the normal plus bonus PvP medals. With any medals, the count is shown and
		/// Start is enabled. With none, the ruby buy button shows instead and Start is disabled.
		/// </summary>
		public void Display_Medal()
		{
			int medelCount = KGlobalData.Ins.MyUserData.MyWallet.PvPMedalPoint + KGlobalData.Ins.MyUserData.MyWallet.BonusPvPMedalPoint;
			if (medelCount > 0)
			{
				string str = KLangManager.Ins.GetData("Client_UI_Medal");
				string result = string.Format(str, medelCount, 5);
				SetChildEnable("View/Anchor_Right/Medal/Medal_Icon", true);
				SetChildEnable("View/Anchor_Right/Medal/Ruby_Icon", false);
				SetChildLabel("View/Anchor_Right/Medal/Medal_Icon/Label", result);
				SetChildImageButtonEnable("View/Anchor_Right/Start_Btn", true);
			}
			else
			{
				SetChildEnable("View/Anchor_Right/Medal/Medal_Icon", false);
				SetChildEnable("View/Anchor_Right/Medal/Ruby_Icon", true);
				SetChildImageButtonEnable("View/Anchor_Right/Start_Btn", false);
			}
		}

		/// <summary>
		/// Hides every panel first, then shows only the one for activeTab; null entries are skipped
		/// in both steps.
		/// </summary>
		public void ActiveTab(TAB activeTab)
		{
			for (int i = 0; i < (int)TAB.max; i++)
			{
				if (togglePanels[i] != null)
					togglePanels[i].gameObject.SetActive(false);
			}

			// Both ranking tabs share panel 2 and differ only in which KGlobalData list fills it.
			if (activeTab == TAB.Ranking || activeTab == TAB.FriendRanking)
			{
				togglePanels[2].SetActive(true);
				if (activeTab == TAB.Ranking)
				{
					StartCoroutine(DoDisplayRankList(KGlobalData.Ins.petRankingList, false));
				}
				else
				{
					StartCoroutine(DoDisplayRankList(KGlobalData.Ins.friendPetRanking, true));
				}
			}
			else
			{
				if (togglePanels[(int)activeTab] != null)
					togglePanels[(int)activeTab].SetActive(true);

			}
		}

		/// <summary>
		/// Clears the selection mark on every owned-pet slot so at most one stays marked.
		/// </summary>
		public void InitSelectPetSlots()
		{
			UIPetInvnSlot[] petSlots = petDraggablePanel.GetComponentsInChildren<UIPetInvnSlot>();

			for (int i = 0; i < petSlots.Length; i++)
			{
				petSlots[i].ActiveSelect(false);
			}
		}

		/// <summary>
		/// Searches the slots under the owned-pet scroll view for petUID. GetComponentsInChildren
		/// skips inactive objects, so null also comes back when the matching slot is not active.
		/// </summary>
		public UIPetInvnSlot GetMyPetSlot(int petUID)
		{
			UIPetInvnSlot[] petSlots = petDraggablePanel.GetComponentsInChildren<UIPetInvnSlot>();

			for (int i = 0; i < petSlots.Length; i++)
			{
				if (petSlots[i].DBPetData == null)
					continue;

				if (petSlots[i].DBPetData.PetUID == petUID)
				{
					return petSlots[i];
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the team slot holding petUID, or null when that pet is not in the team.
		/// </summary>
		public UIPetInvnSlot GetMainTeamSlot(int petUID)
		{
			for (int i = 0; i < teamPets.Length; i++)
			{
				if (teamPets[i].DBPetData != null && teamPets[i].DBPetData.PetUID == petUID)
					return teamPets[i];
			}
			return null;
		}

		public bool IsPetTeamMember(int petUID)
		{
			for (int i = 0; i < teamPets.Length; i++)
			{
				if (teamPets[i].DBPetData != null && teamPets[i].DBPetData.PetUID == petUID)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Sends all five team positions in order, with 0 for an empty slot, so the server receives
		/// positions as well as members.
		/// </summary>
		public void SendPetPVPDeck()
		{
			List<int> petPVPList = new List<int>();

			for (int i = 0; i < teamPets.Length; i++)
			{
				if (teamPets[i].DBPetData != null)
				{
					petPVPList.Add(teamPets[i].DBPetData.PetUID);
				}
				else
				{
					petPVPList.Add(0);
				}
			}

			Net.GameServerEvent.Ins.Proxy.SetPetPvPDeckReq(HostID.HostID_Server, RmiContext.ReliableSend, 1, petPVPList);

			petPVPList.Clear();
			petPVPList = null;

			StartCoroutine(RecvPetPvPDec());
		}

		/// <summary>
		/// Shows a blocking wait popup, installs the reply handler, then polls once per frame until
		/// the handler moves serverState out of Ready.
		/// </summary>
		IEnumerator RecvPetPvPDec()
		{
			List<int> teamPetUIDList = new List<int>();
			ServerState serverState = ServerState.Ready;

			CUIHomeManager.Ins.OpenNetWaitPopup();
			// The handler only records the error code and result; the follow-up work happens after
			// the wait loop so it runs inside the coroutine.
			Net.GameServerEvent.Ins.Stub.SetPetPvPDeckRet = delegate (HostID remote, RmiContext rmiContext, int errorCode, List<int> petUIDLIst)
			{
				KErrorCodeMgr.SetErrorCode(errorCode);

				if (errorCode == 0)
				{
					serverState = ServerState.Success;
					teamPetUIDList = petUIDLIst;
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

			// On success the server's list, not the local one, becomes the saved PvP list; on
			// failure a toast shows the parsed error and the team slots are not rolled back.
			if (serverState == ServerState.Success)
			{
				KGlobalData.Ins.MyUserData.SetPetPVPList(1, teamPetUIDList);
			}
			else
			{
				UIToast.Show(KErrorCodeMgr.ParseMsg());
			}
		}

		/// <summary>
		/// Waits for the matchmaking reply the same way RecvPetPvPDec does; on success it stores
		/// both players' rankings and pet entries in KGlobalData.
		/// </summary>
		IEnumerator RecvPetPVPMatching()
		{
			ServerState serverState = ServerState.Ready;

			CUIHomeManager.Ins.OpenNetWaitPopup();
			Net.GameServerEvent.Ins.Stub.StartPetPvPMatchingRet = delegate (HostID remote, RmiContext rmiContext, int errorCode, PetPvPRanking myRanking, List<DbPetData> myPetEntryList, PetPvPRanking tarRanking, List<DbPetData> tarPetEntryList)
			{
				KErrorCodeMgr.SetErrorCode(errorCode);

				if (errorCode == 0)
				{
					KGlobalData.Ins.myPetRanking = myRanking;
					KGlobalData.Ins.tarPetRanking = tarRanking;

					KGlobalData.Ins.myPetEntryList = myPetEntryList;
					KGlobalData.Ins.tarPetEntryList = tarPetEntryList;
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
				// After a match is found, the player's display pets are rebuilt from the five team
				// slots, with TID 0 and level 0 for empty slots, before the state switch opens the
				// room.
				KGlobalData.Ins.RemoveAllRoomUserList();
				KGlobalData.Ins.myPetRanking.DisplayPetList.Clear();
				for (int i = 0; i < teamPets.Length; i++)
				{
					DisplayPetInfo petInfo = new DisplayPetInfo();
					if (teamPets[i].DBPetData == null)
					{
						petInfo.PetTID = 0;
						petInfo.PetLv = 0;
					}
					else
					{
						petInfo.PetTID = teamPets[i].DBPetData.PetTID;
						petInfo.PetLv = teamPets[i].DBPetData.Level;
					}
					KGlobalData.Ins.myPetRanking.DisplayPetList.Add(petInfo);
				}
				// Changing HomeState is the last step, so the display data is in place before the
				// next screen reads it.
				CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_PETPVPROOM;
			}
			else
			{
				UIToast.Show(KErrorCodeMgr.ParseMsg());
			}
		}

		#region UI EVENT
		public void ClickBack()
		{
			CUIHomeManager.Ins.BackState();
		}

		/// <summary>
		/// For a pet not in the team, a click toggles its selection and records or clears
		/// SelectPetUID; picking a new pet first clears every other selection mark.
		/// </summary>
		public void OnClickMyPetSlot(GameObject obj)
		{
			UIPetInvnSlot petSlot = obj.GetComponent<UIPetInvnSlot>();
			if (petSlot != null && petSlot.DBPetData != null)
			{
				// Clicking a team member in the list removes it from the team and sends the deck.
				if (!IsPetTeamMember(petSlot.DBPetData.PetUID))
				{
					if (petSlot.IsSelected)
					{
						petSlot.ActiveSelect(false);
						SelectPetUID = -1;
					}
					else
					{
						InitSelectPetSlots();
						petSlot.ActiveSelect(true);
						SelectPetUID = petSlot.DBPetData.PetUID;
					}
				}
				else
				{
					UIPetInvnSlot teamSlot = GetMainTeamSlot(petSlot.DBPetData.PetUID);
					if (teamSlot != null)
					{
						teamSlot.SetSlotData(null);
						petSlot.SetPVPUsed(false);

						SendPetPVPDeck();
					}
				}
			}
		}

		/// <summary>
		/// Only acts while the team formation tab is showing.
		/// </summary>
		public void OnClickMainTeam(GameObject obj)
		{
			UIPetInvnSlot petSlot = obj.GetComponent<UIPetInvnSlot>();
			if (petSlot != null && teamFormationToggle.gameObject.activeSelf)
			{
				// A selected pet replaces the clicked slot's occupant, and the replaced pet loses
				// its in-use mark in the grid; without a selection, a click on a filled slot
				// empties it. Both paths send the deck.
				if (SelectPetUID > 0)
				{
					//1. 먼저 슬롯에 이미 Data가 있는지 확인한다.
					if (petSlot.DBPetData != null)
					{
						UIPetInvnSlot targetSlot = GetMyPetSlot(petSlot.DBPetData.PetUID);
						if (targetSlot != null)
							targetSlot.SetPVPUsed(false);
					}

					// The selected pet's grid slot is marked in use and unselected, and its data
					// is copied into the team slot.
					UIPetInvnSlot mySlot = GetMyPetSlot(SelectPetUID);
					mySlot.SetPVPUsed(true);
					mySlot.ActiveSelect(false);
					petSlot.SetSlotData(mySlot.DBPetData);

					SendPetPVPDeck();

					SelectPetUID = -1;
				}
				else if(petSlot.DBPetData != null)
				{
					UIPetInvnSlot petinfo = GetMyPetSlot(petSlot.DBPetData.PetUID);
					if(petinfo != null)
						petinfo.SetPVPUsed(false);

					petSlot.SetSlotData(null);

					SendPetPVPDeck();
				}
			}
		}

		/// <summary>
		/// Asks for confirmation and, only on OK, sends the shop purchase request; nothing here
		/// waits for the reply or updates the medal display.
		/// </summary>
		public void OnClickBuyMedal()
		{
			KMessageBoxUI.ins.ShowConfirmPopupMsgBox(KLangManager.Ins.GetData("UI_PVPLeague_Label_BuyPVPMedal"),
					KLangManager.Ins.GetData("UI_PVPLeague_Label_BuyPVPMedal_Confirm"),
						"500", string.Empty, null,
							delegate (bool ok)
							{
								if (ok)
								{
									Net.GameServerEvent.Ins.Proxy.BuyShopItemReq(HostID.HostID_Server,
									RmiContext.ReliableSend,
									20006);
								}
							});
		}

		/// <summary>
		/// Opens the tab for the active toggle; any toggle other than the first three falls through
		/// to the friend ranking.
		/// </summary>
		public void OnClickToggle()
		{
			UnityEngine.Debug.Log("Active Toggle" + toggleGroup.ActiveToggle.name);

			if (toggleGroup.ActiveToggle == teamFormationToggle)
			{
				ActiveTab(TAB.TeamFormation);
				// Returning to team formation redraws the pet grid so in-use marks match the
				// current deck.
				StartCoroutine(DoDisplayPetList());
			}
			else if (toggleGroup.ActiveToggle == rewardToggle)
			{
				ActiveTab(TAB.Reward);
				StartCoroutine(DoDisplayRewardList(SingletonSD<PVPRankTable, int, RecPVPRankTable>.Ins.GetTableListByOneTwo(2), "UI/IxroLia/PetPVP/PetPVPRankItem"));
			}
			else if (toggleGroup.ActiveToggle == rankingToggle)
			{
				ActiveTab(TAB.Ranking);
			}
			else
			{
				ActiveTab(TAB.FriendRanking);
			}
		}

		/// <summary>
		/// Sends the matching request only when at least one team slot is filled; otherwise the
		/// click does nothing.
		/// </summary>
		public void OnClickStart()
		{
			if (IsPlaying)
			{
				Net.GameServerEvent.Ins.Proxy.StartPetPvPMatchingReq(HostID.HostID_Server, RmiContext.ReliableSend);
				StartCoroutine(RecvPetPVPMatching());
			}
		}
		#endregion
	}
}
