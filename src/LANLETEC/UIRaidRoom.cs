/*
 * Raid waiting room for up to three players. The server's room state in KGlobalData.Ins.RoomInfo
 * is drawn by Response_EnterRoomNotify and Response_ChangeRoomSlot onto the slot widgets in
 * RoomSlotList. Only the captain can invite friends or guild members, or ask the server to start.
 * The server's answer calls Response_Countdown, a five-second count whose last two seconds lock
 * the back key and touch. At its end the captain sends StartStoryBookReq, and Cancel_Countdown
 * undoes the lock and stops every coroutine this component runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace LANLETEC
{
	/// <summary>
	/// 룸
	/// </summary>
	public class UIRaidRoom : UIGameRoomBase
	{
		/// <summary>
		/// Variables
		/// </summary>
		public Dictionary<int, UIRaidRoomUser> RoomSlotList																{ get; private set; }
		/// <summary>
		/// True only during the last two seconds of a countdown; OnClickClose ignores taps while it
		/// is set, and Cancel_Countdown clears it.
		/// </summary>
		public bool BackKeyLock																							{ get; private set; }
		/// <summary>
		/// Set in Response_EnterRoomNotify by comparing the local AccountUID with the room
		/// captain's. It gates the Start button and the final start request.
		/// </summary>
		public bool IsRoomCaptain																						{ get; private set; }
		public bool IsStartRoomCountdown																				{ get; private set; }



		protected override void OnCreate()
		{
			base.OnCreate();

			SetChildEnable("View/Anchor_Right/Count", false);

			SetChildButtonMessage("View/Anchor_Right/InviteBattle_Btn", "OnClickInviteBattle", string.Empty, UIPlaySound.Trigger.OnClick);
			// Keys are slot numbers 1, 2 and 3, matching both the Slot1..Slot3 children and
			// Shared.RoomSlot.SlotNumber.
			RoomSlotList																								= new Dictionary<int, UIRaidRoomUser>();


			// Runs for i = 1, 2 and 3, wrapping child objects that already exist rather than
			// instantiating new ones.
			for (int i = 1; i < 4; i++)
			{
				string		slotPath																					= "View/Anchor_Right/Slot/Slot" + i;
				UIRaidRoomUser uiRoomUser																				= UIBaseItemEx.CreateUIItemExist<UIRaidRoomUser>(slotPath, this);

				uiRoomUser.SlotNo = i;

				RoomSlotList.Add(i, uiRoomUser);
			}

			IsRoomCaptain																								= false;
		}

		protected override void OnEnable()
		{
			base.OnEnable();

			// Resets first, so a room re-entered after an interrupted count starts unlocked. Room
			// info, if the server has already sent it, is then drawn.
			Cancel_Countdown();

			if (KGlobalData.Ins.RoomInfo != null)
			{
				Response_EnterRoomNotify();
			}
		}


		public override void OnBackKey()
		{
			OnClickClose();
		}
		private void OnApplicationFocus(bool Focus)
		{

		}

		protected void OnClickClose()
		{
			// Cancels the count before asking the battle server to leave the group in
			// KGlobalData.Ins.groupID.
			if (BackKeyLock)	return ;

			Cancel_Countdown();

			Net.TemplateServerEvent<Net.BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy.LeaveStoryBookReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, (int)KGlobalData.Ins.groupID);
		}

		protected void OnClickInviteBattle()
		{
			string															CaptainNickName												= KGlobalData.Ins.RoomInfo.CaptainNickName;
			int																CaptainAccountUID											= KGlobalData.Ins.RoomInfo.CaptainAccountUID;

			// Only the captain opens the invite list; a tap by any other member does nothing.
			if (KGlobalData.Ins.MyUserData.AccountUID == CaptainAccountUID)
			{
				// 친구목록 팝업 오픈
				CUIHomeManager.Ins.OpenFriendListPopupByAvailableInvite( new UIFriendListPopup.CallbackUserInviteEvent(OnClickInviteFriend), GAMENETMODE.MODE_RAID,
																		KGlobalData.Ins.SelectStageTID);
			}
		}


		protected void OnClickStart()
		{
			// Only requests the countdown; nothing on screen changes until the server answers
			// through Response_Countdown.
			Net.TemplateServerEvent<Net.BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy.RoomStartCountReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend,
																													   (int)KGlobalData.Ins.groupID);
		}

		public void Response_Countdown()
		{
			SetChildEnable("View/Anchor_Center/Back", true);
			SetChildEnable("View/Anchor_Right/Count", true);

			UILabel					CountdownLabel																	= GetChildLabel("View/Anchor_Right/Count/Value");

			// The captain's Start button stays disabled while the count runs and is re-enabled by
			// Cancel_Countdown.
			if (IsRoomCaptain)	SetChildImageButtonEnable("View/Anchor_Right/Start_Btn", false);

			// 5~ 0 초 까지의 연출.

			StartCoroutine(Countdown(CountdownLabel, 5));
		}
		public void Cancel_Countdown()
		{
			SetChildEnable("View/Anchor_Right/Count", false);
			SetChildImageButtonEnable("View/Anchor_Left/Back_Btn", true);
			// Non-captains' Start button is left as Response_EnterRoomNotify set it, hidden.
			if (IsRoomCaptain)	SetChildImageButtonEnable("View/Anchor_Right/Start_Btn", true);		
	
			BackKeyLock																							= false;
			KSystemUI.ins.UnlockTouch();
			// Stopping all coroutines ends the countdown, so no start request is sent, along with
			// any scale pulse in progress.
			StopAllCoroutines();
		}

		/// <summary>
		/// With StartNumber 5 the label reads 5, 4, 3, 2 and 1, one second each. At 2 and 1 the
		/// back button, back key and touch are locked and all message boxes are removed. After the
		/// loop one frame passes, and then only the captain sends StartStoryBookReq.
		/// </summary>
		IEnumerator Countdown(UILabel CountdownLabel, int StartNumber)
		{
			while (0 < StartNumber)
			{
				CountdownLabel.text																					= StartNumber.ToString();
				// The pulse takes 0.4 s up and 0.6 s down, filling the one-second tick.
				StartCoroutine(ScaleUpAndDown(CountdownLabel.transform, Vector3.one, Vector3.one * 1.15f, 0.4f, 0.6f));

				if (StartNumber <= 2)
				{
					SetChildImageButtonEnable("View/Anchor_Left/Back_Btn", false);
					BackKeyLock																							= true;
					KSystemUI.ins.LockTouch();
					// StoryBook 진입은 지속 UI시간이 타이트함. MessageBox를 삭제해서 다시 출력되는 명령을 원천 차단.
					KMessageBoxUI.ins.DestroyItemsAll(true);
				}

				yield return new WaitForSeconds(1f);

				--StartNumber;
			}

			yield return null;

			if (IsRoomCaptain)
			{
				Net.TemplateServerEvent<Net.BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy.StartStoryBookReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend,
																															(int)KGlobalData.Ins.groupID);
			}
		}

		/// <summary>
		/// From and To point the same way, so Slerp here changes only the size, linearly. The
		/// assignments after each loop set the exact end scale, which the last frame's fraction
		/// below 1 never reaches. A duration of 0 skips its loop and snaps straight to the end
		/// value.
		/// </summary>
		IEnumerator ScaleUpAndDown(Transform TargetTransfrom, Vector3 From, Vector3 To, float UpDurationTime, float DownDurationTime)
		{
			float																DeltaTime																	= 0f;

			while (DeltaTime < UpDurationTime)
			{
				TargetTransfrom.localScale																						= Vector3.Slerp(From, To, DeltaTime / UpDurationTime);
				DeltaTime																										+= Time.deltaTime;

				yield return null;
			}

			TargetTransfrom.localScale																							= To;

			DeltaTime																											= 0f;

			while (DeltaTime < DownDurationTime)
			{
				TargetTransfrom.localScale																						= Vector3.Slerp(To, From, DeltaTime / DownDurationTime);
				DeltaTime																										+= Time.deltaTime;

				yield return null;
			}

			TargetTransfrom.localScale																							= From;
		}

		protected void SetStageInfo()
		{
			// Nothing is drawn when no raid stage TID is selected, and the labels keep any earlier
			// text.
			if (KGlobalData.Ins.SelectRaidStageTID != 0)
			{
				RecRaidContentsTable					record								= SingletonSD<RaidContentsTable, int, RecRaidContentsTable>.Ins.GetRecord(KGlobalData.Ins.SelectRaidStageTID);

				if (record != null)
				{
					SetChildLabel("View/Anchor_Left/Top/Name", record.Name);
					SetChildSpriteName("View/Anchor_Left/Top/Boss/Icon", record.Img);
					SetChildSpriteName("View/Anchor_Left/Top/Item_00/Value", record.Item1Img);
					SetChildSpriteName("View/Anchor_Left/Top/Item_01/Value", record.Item2Img);
					SetChildSpriteName("View/Anchor_Left/Top/Item_02/Value", record.Item3Img);
				}

				// With no raid record there is no boss to look up.
				RecNpcTable						recBoss							= (record != null) ? SingletonSD<NpcTable, int, RecNpcTable>.Ins.GetRecord(record.NpcTID) : null;

				if (recBoss != null)
				{
					// D2 pads the level to two digits, so 7 becomes "07" before it fills the
					// localized level format.
					SetChildLabel("View/Anchor_Left/Top/Boss/Level", string.Format(Singleton<KLangManager>.Ins.GetData("Client_UI_Level"), recBoss.Level.ToString("D2")));
					SetChildLabel("View/Anchor_Left/Top/Boss/HP/Value", recBoss.HP.ToString());
					SetChildLabel("View/Anchor_Left/Top/Boss/AP/Value", recBoss.AP.ToString());
					SetChildLabel("View/Anchor_Left/Top/Boss/DP/Value", recBoss.DP.ToString());
				}
			}

		}
		/// <summary>
		/// Friends (NOTGUILD) and guild members get the same two requests. One goes to the battle
		/// server with the room's P2P group host ID, and one goes to the game server with the
		/// invitee's AccountUID. The last argument of the second request is true for a friend and
		/// false for a guild member. The method returns true to the popup's callback.
		/// </summary>
		protected bool OnClickInviteFriend(int AccountUID, EFRIENDLISTGROUPTYPE FRIENDLISTGROUPTYPE)
		{
			CUIHomeManager.CloseFriendListPopup();

			if (FRIENDLISTGROUPTYPE == EFRIENDLISTGROUPTYPE.NOTGUILD)
			{
				Shared.FriendData			friendData																= KGlobalData.Ins.FindFriend(AccountUID);

				Net.TemplateServerEvent<Net.BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy.InviteRoomFriendOrGuildReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, (int)KGlobalData.Ins.RoomInfo.P2PGroupHostID);
				Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.InviteRoomFriendOrGuildReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, AccountUID, true);
			}
			else
			{
				Shared.GuildMemberInfo		guildMemberInfo															= KGlobalData.Ins.FindGuildMember(AccountUID);

				Net.TemplateServerEvent<Net.BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy.InviteRoomFriendOrGuildReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, (int)KGlobalData.Ins.RoomInfo.P2PGroupHostID);
				Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.InviteRoomFriendOrGuildReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, AccountUID, false);
			}
			return true;
		}
		public void Response_StartRaidBook(int roomID)
		{

		}
		public void Response_EnterRoomNotify()
		{
			SetStageInfo();

			// Recomputed on every enter notification, so a change of captain is picked up when the
			// server sends new room info.
			IsRoomCaptain																								= KGlobalData.Ins.MyUserData.AccountUID == KGlobalData.Ins.RoomInfo.CaptainAccountUID;

			if (IsRoomCaptain)
			{
				SetChildEnable("View/Anchor_Right/Start_Btn", true);
			}
			else
			{
				SetChildEnable("View/Anchor_Right/Start_Btn", false);

				// Only non-captains in TUTORIAL or MODE_MULTI build mission data for the selected
				// stage on the client.
				if (KGlobalData.Ins.gameNetMode == GAMENETMODE.TUTORIAL || KGlobalData.Ins.gameNetMode == GAMENETMODE.MODE_MULTI)
				{
					// 클라 에서 미션을 동기화 시킴.
					SingletonSD<MissionManager, int, MissionData>.Ins.GenerateMissionData(KGlobalData.Ins.SelectStageTID);
				}
			}

			Response_ChangeRoomSlot();
		}

		public void Response_ChangeRoomSlot()
		{
			Shared.RoomSlot[]									RoomSlotArray												= KGlobalData.Ins.RoomInfo.RoomSlotArray;

			// Each SlotNumber must be 1, 2 or 3, because the dictionary indexer throws
			// KeyNotFoundException for any other key. Slot states other than the four handled
			// leave the widget as it was.
			foreach (Shared.RoomSlot roomSlot in RoomSlotArray)
			{
				Shared.eRoomSlotState							SlotState													= (Shared.eRoomSlotState)roomSlot.SlotState;

				if (SlotState == Shared.eRoomSlotState.EmptySlot || SlotState == Shared.eRoomSlotState.QuickJoin)
				{
					// Empty and quick-join slots both appear blank; PublicSlot is false for an
					// empty slot and true for a quick-join one.
					RoomSlotList[roomSlot.SlotNumber].NoneSlot();

					if (SlotState == Shared.eRoomSlotState.EmptySlot)			RoomSlotList[roomSlot.SlotNumber].PublicSlot = false;
					else if (SlotState == Shared.eRoomSlotState.QuickJoin)	RoomSlotList[roomSlot.SlotNumber].PublicSlot = true;
				}
				else if (SlotState == Shared.eRoomSlotState.Invite)
				{
					RoomSlotList[roomSlot.SlotNumber].InvitingSlot();
				}
				else if (SlotState == Shared.eRoomSlotState.Fill)
				{
					// A filled slot looks up its character by CharUID and also receives the
					// captain's AccountUID.
					Shared.DisplayCharInfo						slotDisplayCharInfo											= KGlobalData.Ins.GetDisplayCharInfoFind(roomSlot.CharUID);

					RoomSlotList[roomSlot.SlotNumber].ProfileSlot(slotDisplayCharInfo, KGlobalData.Ins.RoomInfo.CaptainAccountUID);
				}
			}
		}
	}
}
