/*
 * Receives the battle server's server-to-client RMI callbacks and routes each one into client
 * state and UI. The constructor binds handlers to the inherited Stub delegates in two groups:
 * story-book and room messages, then PvP messages. Reply handlers mostly record the error code in
 * KErrorCodeMgr first. On success they update KGlobalData, KClientData or the home manager; on
 * failure they show a toast or message box. The CUIHomeManager HomeState, or the isParty/isRaid
 * flags, picks which UI root gets a notification, and every handler returns true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Nettention.Proud;
using Shared;

namespace Net
{
	/// <summary>
	/// Handler set for the PvPS2C stub; outgoing requests go through the PvPC2S proxy that the
	/// template base supplies.
	/// </summary>
	public class BattleServerEvent : TemplateServerEvent<BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>
	{
#region REGION_CONSTRUCTOR
		/// <summary>
		/// Both binding groups run once per instance. A stub message whose delegate neither Init
		/// method assigns gets no handler from this class.
		/// </summary>
		public BattleServerEvent() : base()
		{
			InitOtherEvent();
			InitPVPEvent();
		}

		private void InitOtherEvent()
		{
			// Each assignment binds one incoming message to the handler of the same name.
			Stub.LoadingDoneRet = LoadingDoneRet;
			Stub.AllReadyStartGame = AllReadyStartGame;
			Stub.ReconnectStoryBookRet = ReconnectStoryBookRet;
			Stub.EnterStoryBookServerRet = EnterStoryBookServerRet;
			Stub.RoomStartCountRet = RoomStartCountRet;
			Stub.RoomStartCountNotify = RoomStartCountNotify;
			Stub.GoStoryBookServerRet = GoStoryBookServerRet;
			Stub.SendRoomInfoNotify = SendRoomInfoNotify;
			Stub.ChangeRoomSlotStateNotify = ChangeRoomSlotStateNotify;
			Stub.OpenMyRoomSlotQuickJoinRet = OpenMyRoomSlotQuickJoinRet;
			Stub.LeaveStoryBookRet = LeaveStoryBookRet;
			Stub.StartStoryBookRet = StartStoryBookRet;
			Stub.LeaveStoryBookNotify = LeaveStoryBookNotify;
			Stub.StartStoryNotify = StartStoryNotify;
			Stub.PartyPeerRankNotify = PartyPeerRankNotify;
			Stub.EndStoryNotify = EndStoryNotify;
			Stub.GiveupStoryNotify = GiveupStoryNotify;
			Stub.UserLevelupNotify = UserLevelupNotify;
			Stub.KillMonsterRet = KillMonsterRet;
		}

		/// <summary>
		/// Only records the name and code; nothing branches on the result here.
		/// </summary>
		private bool LoadingDoneRet(HostID RemoteHostID, RmiContext RmiContext, int errorCode)
		{
			// # ERROR_DEFINED
			KErrorCodeMgr.SetErrorLogName("LoadingDoneRet");
			KErrorCodeMgr.SetErrorCode(errorCode);
			// #~ERROR_DEFINED

			return true;
		}

		private bool AllReadyStartGame(HostID RemoteHostID, RmiContext RmiContext)
		{
			Debug.Log("게임시작!");
			// Setting this flag ends the wait in WatchLeaveStoryBookNotify and sends later
			// LeaveStoryBookNotify calls down the loaded path instead of queueing them.
			KClientData.isIngameLoaded = true;

			return true;
		}

		/// <summary>
		/// The ContinueIngameSingleDone flag, the time scale reset and hiding the indicator all
		/// happen before the error check, so they apply on failure too.
		/// </summary>
		private bool ReconnectStoryBookRet(HostID RemoteHostID, RmiContext RmiContext, int ErrorCode)
		{
			// 여기까지 왔다면 파티중 로딩을 위해 대기중이지만 로딩은 완료되엇다고 Net 클래스에서 정리함.
			KSingleton<KServerNetwork>.ins.ContinueIngameSingleDone = true;

			// 게임 시간 초기화.
			Time.timeScale = 1.0f;

			// # ERROR_DEFINED
			KSystemUI.ins.HideIndicator();
			KErrorCodeMgr.SetErrorLogName("ReconnectStoryBookRet");
			KErrorCodeMgr.SetErrorCode(ErrorCode);
			if (KErrorCodeMgr.IsSuccess())
			{
			}
			else
			{
				// On failure the disconnect runs as the "DisconnectNextFrame" coroutine on the
				// network singleton, and only if the session still reports a connection. The move
				// to the lobby happens either way.
				if (BattleServerSession.Ins.IsConnection == true)
					KSingleton<KServerNetwork>.ins.StartCoroutine("DisconnectNextFrame", BattleServerSession.SharedInstance());

				KSingleton<KServerNetwork>.ins.MoveToLobby();
			}
			// #~ERROR_DEFINED

			return true;
		}

		/// <summary>
		/// The success path rebuilds the room UI from the room number and type saved in KClientData
		/// when the room was created, with AccessModifier.NONE. The failure path shows the parsed
		/// message and disconnects from the battle server.
		/// </summary>
		private bool EnterStoryBookServerRet(HostID RemoteHostID, RmiContext RmiContext, int ErrorCode, byte RoomType)
		{
			KErrorCodeMgr.SetErrorLogName("EnterStoryBookServerRet");
			KErrorCodeMgr.SetErrorCode(ErrorCode);
			if (KErrorCodeMgr.IsSuccess())
			{
				LANLETEC.CUIHomeManager.Ins.CreateRoomRet(KClientData.RecentCreateRoomNumber, (byte)AccessModifier.NONE, KClientData.RecentCreateRoomType);
			}
			else
			{
				LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
				LANLETEC.CUIHomeManager.Ins.DiscoonectBattleServer(true);
			}

			return true;
		}

		private bool RoomStartCountRet(HostID RemoteHostID, RmiContext RmiContext, int ErrorCode, int RoomID)
		{
			// Only failures give feedback, as a toast.
			KErrorCodeMgr.SetErrorLogName("RoomStartCountRet");
			KErrorCodeMgr.SetErrorCode(ErrorCode);
			if (KErrorCodeMgr.IsSuccess())
			{
			}
			else
			{
				LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
			}

			return true;
		}

		/// <summary>
		/// The countdown goes to the party room UI when isParty is set, otherwise to the raid room
		/// UI when isRaid is set. isParty is checked first, and with neither flag set nothing
		/// happens.
		/// </summary>
		private bool RoomStartCountNotify(HostID RemoteHostID, RmiContext RmiContext)
		{
			if (KGlobalData.Ins.isParty == true)
			{
				LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIGameRoomMulti>(designateUI =>
				{
					designateUI.Response_Countdown();
				});
			}
			else if (KGlobalData.Ins.isRaid == true)
			{
				LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIRaidRoom>(designateUI =>
				{
					designateUI.Response_Countdown();
				});
			}

			return true;
		}

		private bool GoStoryBookServerRet(HostID RemoteHostID, RmiContext RmiContext, int ErrorCode, byte RoomType)
		{
			// Records the result only; neither branch acts on it.
			KErrorCodeMgr.SetErrorLogName("GoStoryBookServerRet");
			KErrorCodeMgr.SetErrorCode(ErrorCode);
			if (KErrorCodeMgr.IsSuccess())
			{
			}
			else
			{
			}

			return true;
		}

		private bool SendRoomInfoNotify(HostID remote, RmiContext rmiContext,
			RoomInfo roomInfo, List<DisplayCharInfo> displayInfo, List<DbPetData> equipPetList
			, List<PassiveSkillInfo> passiveSkillList, List<ActiveSkillInfo> activeSkillList
			, List<BuyDungeonBuff> buyDungeonBuffList)
		{

			// Room info is dropped when no CUIHomeManager instance exists.
			if (LANLETEC.CUIHomeManager.Ins != null)
				LANLETEC.CUIHomeManager.Ins.EnterRoomNotify(
					roomInfo
					, displayInfo
					, equipPetList
					, passiveSkillList
					, activeSkillList
					, buyDungeonBuffList
					);
			
			return true;
		}

		private bool ChangeRoomSlotStateNotify(HostID RemoteHostID, RmiContext RmiContext, int RoomID, RoomSlotList RoomSlotArray)
		{
			KErrorCodeMgr.SetErrorLogName("ChangeRoomSlotStateNotify");
			// The notification carries no code, so Success is stored under this handler's name.
			KErrorCodeMgr.SetErrorCode(ErrorCode.Success);
			// The slot array is replaced before the UI refresh so Response_ChangeRoomSlot reads
			// the new slots.
			KGlobalData.Ins.RoomInfo.RoomSlotArray = RoomSlotArray.RoomSlotArray;

			if (KGlobalData.Ins.isParty == true)
			{
				LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIGameRoomMulti>(designateUI =>
				{
					designateUI.Response_ChangeRoomSlot();
				});
			}
			else if (KGlobalData.Ins.isRaid == true)
			{
				LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIRaidRoom>(designateUI =>
			    {
					designateUI.Response_ChangeRoomSlot();
				});
			}
			
			return true;
		}

		private bool OpenMyRoomSlotQuickJoinRet(HostID RemoteHostID, RmiContext RmiContext, int ErrorCode, byte SlotNumber)
		{
			KErrorCodeMgr.SetErrorCode(ErrorCode);
			KErrorCodeMgr.SetErrorLogName("OpenMyRoomSlotQuickJoinRet");
			if (KErrorCodeMgr.IsSuccess())
			{
			}
			else
			{
				// A failed quick join is only reported as a toast.
				LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
			}

			return true;
		}

		private bool LeaveStoryBookRet(HostID RemoteHostID, RmiContext RmiContext, int errorCode)
		{
			// On success, room users are cleared and the stage-select state is chosen by isRaid.
			// The home-scene UI is told to leave the room and synced to that state, and then the
			// Home scene is loaded with isGameQuit set.
			KErrorCodeMgr.SetErrorCode(errorCode);
			KErrorCodeMgr.SetErrorLogName("LeaveStoryBookRet");
			if (KErrorCodeMgr.IsSuccess())
			{
				KGlobalData.Ins.RemoveAllRoomUserList();
				if (KGlobalData.Ins.isRaid == true)
					KGlobalData.Ins.HomeState = LANLETEC.HOMESTATE.STATE_RAID_STAGESELECT;
				else
					KGlobalData.Ins.HomeState = LANLETEC.HOMESTATE.STATE_STAGE_SELECT;

				// The UI root is only touched while the home scene is active; the scene load below
				// happens in both cases.
				if (KSingleton<KSceneSystem>.ins.isHomeScene == true)
				{
					(LANLETEC.CUIHomeManager.Ins.CurrentUIRoot as LANLETEC.UIBaseRootEx).LeaveRoom();
					LANLETEC.CUIHomeManager.Ins.HomeState = KGlobalData.Ins.HomeState;
				}

				KGlobalData.isGameQuit = true;
				KSingleton<KSceneSystem>.ins.LoadScene("Home");
            }
			else
			{
				LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
			}

			return true;
		}

		/// <summary>
		/// Checks isIngameLoaded once per frame and changes the host as soon as it turns true.
		/// </summary>
		private IEnumerator WatchLeaveStoryBookNotify(int charUID)
		{
			while (KClientData.isIngameLoaded == false)
				yield return null;
			KSingleton<KPlayerManager>.ins.ChangeHostUser(charUID);
		}

		/// <summary>
		/// While the game is still loading, the leaver's charUID is queued in LoadingLeaveUserList,
		/// which NotifyStartBattleRet clears. Once loaded, the host changes right away only when
		/// there is no home manager. The leaver's own RoomInfo is cleared when the leaver is this
		/// client.
		/// </summary>
		private bool LeaveStoryBookNotify(HostID RemoteHostID, RmiContext RmiContext, int charUID)
		{
			if (KClientData.isIngameLoaded == false)
			{
				KGlobalData.Ins.LoadingLeaveUserList.Add(charUID);
			}
			else
			{
				if( LANLETEC.CUIHomeManager.Ins == null)
					KSingleton<KPlayerManager>.ins.ChangeHostUser(charUID);
			}
			
			if (charUID == KGlobalData.Ins.MyCharUID)
				KGlobalData.Ins.RoomInfo = null;

			if (LANLETEC.CUIHomeManager.Ins != null)
			{
				bool isBattleUser = false;
				// Linear scan of RoomUserList for the leaver. A countdown is cancelled only when
				// the leaver was in the room list.
				for (int i = 0; i < KGlobalData.Ins.RoomUserList.Count; i++ )
				{
					if (KGlobalData.Ins.RoomUserList[i].CharDisplayInfo.CharUID == charUID)
					{
						isBattleUser = true;
						break;
					}
				}
				if (isBattleUser == true)
				{
					// The countdown to cancel depends on the home state: the multi room for
					// STATE_MULTIREADY_GAME, the raid room for STATE_RAID_ROOM, and none
					// otherwise.
					var currentState = LANLETEC.CUIHomeManager.Ins.HomeState;
					if (currentState == LANLETEC.HOMESTATE.STATE_MULTIREADY_GAME)
					{
						LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIGameRoomMulti>(designateUI =>
						{
							designateUI.Cancel_Countdown();
						});
					}
					else if (currentState == LANLETEC.HOMESTATE.STATE_RAID_ROOM)
					{
						LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIRaidRoom>(designateUI =>
						{
							designateUI.Cancel_Countdown();
						});
					}
				}

				// The home manager is told about the leave whether or not the leaver was found in
				// the list.
				LANLETEC.CUIHomeManager.Ins.LeaveRoomNotify(charUID);
			}

			return true;
		}

		private bool StartStoryBookRet(HostID RemoteHostID, RmiContext RmiContext, int errorCode)
		{
			KErrorCodeMgr.SetErrorCode(errorCode);
			KErrorCodeMgr.SetErrorLogName("StartStoryBookRet");
			if (KErrorCodeMgr.IsSuccess())
			{
				// Forwards the code to the home manager only on success; failures end in a toast.
				LANLETEC.CUIHomeManager.Ins.StartStoryBookRet(errorCode);
			}
			else
			{
				LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
			}

			return true;
		}

		private bool StartStoryNotify(HostID RemoteHostID, RmiContext RmiContext, int roomID)
		{
			// Needs a live CUIHomeManager instance; there is no null check here.
			LANLETEC.CUIHomeManager.Ins.StartStoryNotify(roomID);
			
			return true;
		}

		private bool PartyPeerRankNotify(HostID RemoteHostID, RmiContext RmiContext, int roomID, List<int> peerCharUID)
		{
			// Only the peer list is forwarded; roomID is not passed on.
			LANLETEC.CUIHomeManager.Ins.PartyPeerRankNotify(peerCharUID);

			return true;
		}

		private bool EndStoryNotify(HostID RemoteHostID, RmiContext RmiContext, int roomID, StoryBookResult storyBookResult)
		{
			Debug.Log("BS.EndStoryNotify");

			// Tuning log.
			if ((int)KGlobalData.Ins.gameNetMode == (int)GAMENETMODE.MODE_SINGLE ||
				(int)KGlobalData.Ins.gameNetMode == (int)GAMENETMODE.MODE_MULTI)
			{
				// The result is tracked only in single and multi mode, as Clear or Fail from
				// resultClear.
				KSingleton<KTuneManager>.ins.Track_GameResult(KGlobalData.Ins.gameNetMode.ToString(), KGlobalData.Ins.SelectStageTID, (storyBookResult.resultClear == true ? EPlayState.Clear : EPlayState.Fail).ToString());
			}

			// ePlayState is set first because the single-mode quest check below reads it.
			if (storyBookResult.resultClear == true)
				Singleton<KGlobalDataX>.Ins.PlayInfo.ePlayState = EPlayState.Clear;
			else
				Singleton<KGlobalDataX>.Ins.PlayInfo.ePlayState = EPlayState.Fail;
			
			// The single-clear quest aim is reported only for a cleared single game. The batch
			// send and Process_MultiAND below run for every mode.
			if ((int)KGlobalData.Ins.gameNetMode == (int)GAMENETMODE.MODE_SINGLE)
			{
				if(Singleton<KGlobalDataX>.Ins.PlayInfo.ePlayState == EPlayState.Clear)
				{
					//퀘스트를 위한 리포트.
					QuestManager.Ins.Report_QuestAim(EQAimCategory.Stage, EQAimSubCategory.Stage_SingleClear, KGlobalData.Ins.SelectStageTID, 0, 0);
				}
			}

			//퀘스트를 위한 리포트.
			QuestManager.Ins.Send_BatchQuestAim();

			// 퀘스트 Peer 처리.
			QuestManager.Ins.Process_MultiAND();
			 
			// The in-game UI is told about the result after the quest reporting.
			KIngameUI.Ins.EndStroy(storyBookResult);

			return true;
		}

		private bool GiveupStoryNotify(HostID RemoteHostID, RmiContext RmiContext, int charUID)
		{
			// The give-up is tracked only when this client gave up; the host change below runs for
			// any charUID.
			if (KGlobalData.Ins.MyCharUID == charUID)
			{
				// Tuning log.
				KSingleton<KTuneManager>.ins.Track_GameResult(KGlobalData.Ins.gameNetMode.ToString(), KGlobalData.Ins.SelectStageTID, EPlayState.GiveUp.ToString());
			}

			KSingleton<KPlayerManager>.ins.ChangeHostUser(charUID);

			return true;
		}

		private bool UserLevelupNotify(HostID RemoteHostID, RmiContext RmiContext, int roomID, int charUID, byte afterLevel)
		{
			KSingleton<KClientNetwork>.ins.P2P_UserLevelUp(charUID, afterLevel);
			return true;
		}

		private bool KillMonsterRet(HostID RemoteHostID, RmiContext RmiContext, int errorCode, int roomID, int charUID, int trgMonsterTID)
		{
			// The kill is relayed to peers only on Success; any other code is dropped with no
			// feedback.
			if (errorCode == (int)ErrorCode.Success)
				KSingleton<KClientNetwork>.ins.P2P_SendKillMonsterRetNotify(errorCode, roomID, charUID, trgMonsterTID);

			return true;
		}
#endregion
#region REGION_PVP
		private void InitPVPEvent()
		{
			// Each assignment binds one PvP message to its handler.
			Stub.StartMatchingRet = StartMatchingRet;
			Stub.MatchingTimeOverRet = MatchingTimeOverRet;
			Stub.NotifyBattleMemberInfoRet = NotifyBattleMemberInfoRet;
			Stub.NotifyStartBattleRet = NotifyStartBattleRet;
			Stub.NotifyBattleOverRet = NotifyBattleOverRet;
			Stub.NotifyMemberLeaveRet = NotifyMemberLeaveRet;
			Stub.ReadyDoneRet = ReadyDoneRet;
			Stub.UpdatePvPResultRet = UpdatePvPResultRet;
		}

		private bool StartMatchingRet(HostID RemoteHostID, RmiContext RmiContext, int ErrorCode)
		{
			KErrorCodeMgr.SetErrorLogName("StartMatchingRet");
			KErrorCodeMgr.SetErrorCode(ErrorCode);
			if (KErrorCodeMgr.IsSuccess())
			{
				// On a re-match (isRePVPBattleStart), only KGlobalData.HomeState is set. Otherwise
				// the wait popup is closed and the UI HomeState is set. A member count of 1 picks
				// the single state, and any other count, such as 2 or 3, picks the multi state.
				if (KGlobalData.Ins.isRePVPBattleStart)
				{
					if (KGlobalData.Ins.SelectPVPMemberCount == 1)
						KGlobalData.Ins.HomeState = LANLETEC.HOMESTATE.STATE_PVP_SINGLE_GAME;
					else
						KGlobalData.Ins.HomeState = LANLETEC.HOMESTATE.STATE_PVP_MULTI_GAME;
				}
				else
				{
					LANLETEC.CUIHomeManager.Ins.CloseNetWaitPopup();
					if (KGlobalData.Ins.SelectPVPMemberCount == 1)
						LANLETEC.CUIHomeManager.Ins.HomeState = LANLETEC.HOMESTATE.STATE_PVP_SINGLE_GAME;
					else
						LANLETEC.CUIHomeManager.Ins.HomeState = LANLETEC.HOMESTATE.STATE_PVP_MULTI_GAME;
				}

				// Both success paths switch to PvP mode and clear the re-match flag.
				KGlobalData.Ins.gameNetMode = GAMENETMODE.MODE_PVP;
				KGlobalData.Ins.isRePVPBattleStart = false;

			}
			else
			{
				LANLETEC.CUIHomeManager.Ins.CloseNetWaitPopup();
				// On failure the client asks the server to return it to the lobby with a reliable
				// send, resets the re-match flag and lobby state, then shows the error in a
				// message box.
				TemplateServerEvent<BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy.ReturnToLobbyReq(HostID.HostID_Server, RmiContext.ReliableSend);
				KGlobalData.Ins.isRePVPBattleStart = false;
				LANLETEC.CUIHomeManager.Ins.HomeState = LANLETEC.HOMESTATE.STATE_LOBBY;

				KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg());
			}

			return true;
		}

		private bool MatchingTimeOverRet(HostID RemoteHostID, RmiContext RmiContext)
		{
			// Logs only.
			Debug.Log("MatchingTimeOverRet");

			return true;
		}

		private bool NotifyBattleMemberInfoRet(HostID RemoteHostID, RmiContext RmiContext, int CaptainCharUID, List<DisplayCharInfo> DisplayInfo, List<DbPetData> PetList, List<int> PeerCharUIDList, List<CharacterData> PVPRecordList, List<PassiveSkillInfo> PassiveSkillList)
		{
			Debug.Log("NotifyBattleMemberInfoRet");

			// The member lists are stored before the UI is notified so UI handlers can read them
			// from KGlobalData.
			KGlobalData.Ins.SetRoomUserList(DisplayInfo, passiveInfoList: PassiveSkillList);

			// This client's PvPTeam is read back from the display list just stored, matched by its
			// own CharUID.
			var data = KGlobalData.Ins.GetDisplayCharInfoFind(KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.CharUID);
			KGlobalData.Ins.MyUserData.MyCharInfo.PvPTeam = data.PvPTeam;

			KGlobalData.Ins.SetRoomPetList(PetList);
			KGlobalData.Ins.SetRoomRankList(PVPRecordList);
			KGlobalData.Ins.SetRoomPeerData(PeerCharUIDList);

			// The captain is kept for later member-leave updates, which overwrite or reset it.
			KGlobalData.Ins.lastPVPRoomCaptainCharUID = CaptainCharUID;

			// Single and multi PvP UIs get the member info; only the multi variant receives the
			// captain UID.
			if (LANLETEC.CUIHomeManager.Ins.HomeState == LANLETEC.HOMESTATE.STATE_PVP_SINGLE_GAME)
			{
				LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIPVPSingle>(element =>
				{
					element.Response_NotifyBattleMemberInfo(DisplayInfo, PetList, PVPRecordList);
				});
			}
			else if (LANLETEC.CUIHomeManager.Ins.HomeState == LANLETEC.HOMESTATE.STATE_PVP_MULTI_GAME)
			{
				LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIPVPMulti>(element =>
				{
					element.Response_NotifyBattleMemberInfo(CaptainCharUID, DisplayInfo, PetList, PVPRecordList);
				});
			}

			return true;
		}

		private bool NotifyStartBattleRet(HostID RemoteHostID, RmiContext RmiContext)
		{
			Debug.Log("NotifyStartBattleRet");

			// Any queued loading-time leavers are discarded when the battle starts.
			KGlobalData.Ins.LoadingLeaveUserList.Clear();
			
			if (LANLETEC.CUIHomeManager.Ins.HomeState == LANLETEC.HOMESTATE.STATE_PVP_SINGLE_GAME)
			{
				LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIPVPSingle>(element =>
				{
					element.Response_NotifyStartBattle();
				});
			}
			else if (LANLETEC.CUIHomeManager.Ins.HomeState == LANLETEC.HOMESTATE.STATE_PVP_MULTI_GAME)
			{
				LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIPVPMulti>(element =>
				{
					element.Response_NotifyStartBattle();
				});
			}

			return true;
		}

		private bool NotifyBattleOverRet(HostID RemoteHostID, RmiContext RmiContext)
		{
			// Logs only.
			Debug.Log("NotifyBattleOverRet");

			return true;
		}

		private bool NotifyMemberLeaveRet(HostID remote, RmiContext rmiContext,
			int captainCharUID, int charUID, bool isGameOver)
		{
			Debug.Log("NotifyMemberLeaveRet");

			// When this client is the leaver, the captain is reset to 0, PvPTeam to 0, and room
			// users, pets and host IDs are cleared. Otherwise the new captain is stored and the
			// leaver is removed from users, pets, ranks and peer data.
			if (KGlobalData.Ins.MyCharUID == charUID)
			{
				KGlobalData.Ins.lastPVPRoomCaptainCharUID = 0;

				var data = KGlobalData.Ins.GetDisplayCharInfoFind(KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.CharUID);
				KGlobalData.Ins.MyUserData.MyCharInfo.PvPTeam = 0;
				KGlobalData.Ins.RemoveAllRoomUserList();
				KGlobalData.Ins.RemoveAllRoomPetList();
				KGlobalData.Ins.HostIDList.Clear();
			}
			else
			{
				KGlobalData.Ins.lastPVPRoomCaptainCharUID = captainCharUID;
				// Find returns the first match and Remove drops a single entry, so one user and
				// one pet are removed per leave.
				DisplayCharInfo leaveUserInfo = KGlobalData.Ins.RoomUserList.Find(user => user.CharDisplayInfo.CharUID == charUID);
				KGlobalData.Ins.RoomUserList.Remove(leaveUserInfo);
				DbPetData leavePet = KGlobalData.Ins.RoomPetList.Find(pet => pet.CharUID == charUID);
				KGlobalData.Ins.RoomPetList.Remove(leavePet);
				KGlobalData.Ins.RemoveRoomRank(charUID);
				KGlobalData.Ins.RemoveRoomPeerData(charUID);
			}

			// PvP UI updates happen only when a home manager exists, with the UI chosen by
			// HomeState.
			if (LANLETEC.CUIHomeManager.Ins != null)
			{
				if (LANLETEC.CUIHomeManager.Ins.HomeState == LANLETEC.HOMESTATE.STATE_PVP_SINGLE_GAME)
				{
					LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIPVPSingle>(element =>
					{
						element.Response_NotifyMemberLeave(charUID);
					});
				}
				else if (LANLETEC.CUIHomeManager.Ins.HomeState == LANLETEC.HOMESTATE.STATE_PVP_MULTI_GAME)
				{
					LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<LANLETEC.UIPVPMulti>(element =>
					{
						element.Response_NotifyMemberLeave(charUID);
					});
				}
			}

			// In a running game the leaver's character and then its pet are killed. When
			// isGameOver is true they are left as they are.
			if (KSingleton<KSceneSystem>.ins.isGameScene && !isGameOver)
			{
				KPlayerCharacter leaveUser = KSingleton<KPlayerManager>.ins.GetCharacter(charUID);
				if (leaveUser != null)
				{
					if (leaveUser.Pet != null)
						leaveUser.Pet.Dead();

					leaveUser.Dead();
				}
			}

			return true;
		}

		private bool ReadyDoneRet(HostID RemoteHostID, RmiContext RmiContext)
		{
			Debug.Log("ReadyDoneRet");
			// Setting isIngameLoaded here has the same effects as in AllReadyStartGame.
			KClientData.isIngameLoaded = true;

			return true;
		}

		private bool UpdatePvPResultRet(HostID RemoteHostID, RmiContext RmiContext, short GainPVPPoint, int TotalPVPPoint, int Win, int Lose, byte ConsecutiveVictory, int MyRanking, double MyPercentRaning, int ParticiateCnt)
		{
			Debug.Log("UpdatePvPResultRet");

			// Win and Lose are narrowed to ushort and the participation count to short, so larger
			// values wrap; for example, a Win of 70000 is stored as 4464.
			KGlobalData.Ins.myRanking.ConsecutiveWin = ConsecutiveVictory;
			KGlobalData.Ins.myRanking.TotalPoint = TotalPVPPoint;
			KGlobalData.Ins.myRanking.Win = (ushort)Win;
			KGlobalData.Ins.myRanking.Lose = (ushort)Lose;
			KGlobalData.Ins.myRanking.Ranking = MyRanking;
			KGlobalData.Ins.myRanking.ParticipateCnt = (short)ParticiateCnt;
			KGlobalData.Ins.myRanking.PercentRanking = MyPercentRaning;

			// Result index 1 is passed when points were gained, such as +15, and 0 when the gain
			// is zero or negative, such as -10.
			KIngameUI.Ins.ShowPVPResultWindow((KResultUIProcess.GAMERESULT)(GainPVPPoint > 0 ? 1 : 0), GainPVPPoint, TotalPVPPoint, ConsecutiveVictory);

			return true;
		}
#endregion
	}
}
