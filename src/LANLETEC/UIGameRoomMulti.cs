/*
 * Drives the multiplayer room screen. It builds three slot widgets keyed 1 to 3, and when room
 * data is present (on enable or through the Response_ methods) it refreshes the stage text, the
 * captain flag and each slot's look from KGlobalData's room info. The captain's start button sends
 * a countdown request. Response_Countdown runs a five-second count that locks back and touch input
 * for its last two ticks. At the end, only the captain asks the server to start. Cancel_Countdown
 * undoes every one of those locks and stops all coroutines, so it runs on enable and before
 * leaving.
 */
using CallbackDefs;
using Layer;
using Nettention.Proud;
using Shared;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using P31;

namespace LANLETEC
{
	public class UIGameRoomMulti : UIGameRoomBase
	{
		/// <summary>
		/// Maps slot numbers 1 to 3 to their widgets. Server slot numbers index it directly, so a
		/// SlotNumber outside 1 to 3 throws KeyNotFoundException.
		/// </summary>
		public Dictionary<int, UIGameRoomMultiUser> RoomSlotList{ get; private set; }
		/// <summary>
		/// Set once the countdown shows 2. OnClickClose, and so the back key, is ignored until
		/// Cancel_Countdown clears it.
		/// </summary>
		public bool BackKeyLock{get;private set;}
		/// <summary>
		/// True when the local account UID equals the room captain's UID. It is recomputed in
		/// Response_EnterRoomNotify and gates the start button and the final start request.
		/// </summary>
		public bool IsRoomCaptain{get;private set;}
		public bool IsStartRoomCountdown{get;private set;}

		protected override void OnCreate()
		{
			base.OnCreate();

			SetChildEnable("View_Count/Anchor_Right/Count", false);
			SetChildButtonMessage("View/Anchor_Right/InviteBattle_Btn", "OnClickInviteBattle", string.Empty, UIPlaySound.Trigger.OnClick);
			
			RoomSlotList = new Dictionary<int, UIGameRoomMultiUser>();

			// The loop starts at 1 so that dictionary keys, SlotNo and the child names Slot1 to
			// Slot3 all match.
			for (int i = 1; i < 4; ++i)
			{
				string path = string.Format("View/Anchor_Right/Slot/Slot{0}", i);
				var slot = UIBaseItemEx.CreateUIItemExist<UIGameRoomMultiUser>(path, this);
				slot.SlotNo = i;
				RoomSlotList.Add(i, slot);
			}

			IsRoomCaptain = false;
		}
		protected override void OnEnable()
		{
			base.OnEnable();

			// Clears any countdown, input lock or coroutine left over from the last time the
			// screen was shown.
			Cancel_Countdown();

			// Without room info the slots keep their built state until a response method runs.
			if (KGlobalData.Ins.RoomInfo != null)
				Response_EnterRoomNotify();
		}
		public override void OnBackKey()
		{
			OnClickClose();
		}
		void OnApplicationFocus(bool Focus)
		{
		}

		#region Trigger
		protected void OnClickClose()
		{
			// Leaving is ignored during the last two seconds of the countdown.
			if (BackKeyLock)
				return;

			// Stops the countdown coroutine first, so it cannot send a start request after the
			// leave request.
			Cancel_Countdown();

			Net.TemplateServerEvent<Net.BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy
				.LeaveStoryBookReq(HostID.HostID_Server, RmiContext.ReliableSend, (int)KGlobalData.Ins.groupID);
		}
		protected void OnClickInviteBattle()
		{
			var setInvitedUserNickName = KGlobalData.Ins.RoomInfo.CaptainNickName;
			var setInvitedUserAccountUID = KGlobalData.Ins.RoomInfo.CaptainAccountUID;

			// Both values above are the captain's, so only the captain opens the invite list; for
			// anyone else the click does nothing.
			if (KGlobalData.Ins.MyUserData.AccountUID == setInvitedUserAccountUID)
				CUIHomeManager.Ins.OpenFriendListPopupByAvailableInvite(OnClickInviteFriend, GAMENETMODE.MODE_MULTI, KGlobalData.Ins.SelectStageTID);
		}
		protected void OnClickStart()
		{
			Net.TemplateServerEvent<Net.BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy
				.RoomStartCountReq(HostID.HostID_Server, RmiContext.ReliableSend, (int)KGlobalData.Ins.groupID);
		}
		#endregion

		#region Response
		public void Response_Countdown()
		{
			SetChildEnable("View_Count/Anchor_Right/Count", true);

			UILabel CountdownLabel = GetChildLabel("View_Count/Anchor_Right/Count/Value");

			// Hides start for the captain so a second countdown can't be requested while one runs.
			if (IsRoomCaptain)
				SetChildImageButtonEnable("View/Anchor_Right/Start_Btn", false);

			// Shows 5, 4, 3, 2, 1 at one per second, so the captain's start request goes out about
			// five seconds later.
			StartCoroutine(Countdown(CountdownLabel, 5));
		}
		public void Cancel_Countdown()
		{
			SetChildEnable("View_Count/Anchor_Right/Count", false);
			SetChildImageButtonEnable("View/Anchor_Left/Back_Btn", true);

			if (IsRoomCaptain)
				SetChildImageButtonEnable("View/Anchor_Right/Start_Btn", true);

			BackKeyLock = false;

			KSystemUI.ins.UnlockTouch();

			StopAllCoroutines();
		}
		/// <summary>
		/// With StartNumber 5, input is locked when 2 is shown and again at 1. After the loop it
		/// waits one frame, then only the captain sends StartStoryBookReq. A start value of 0 or
		/// less skips straight to that last step.
		/// </summary>
		IEnumerator Countdown(UILabel CountdownLabel, int StartNumber)
		{
			while (StartNumber > 0)
			{
				CountdownLabel.text = StartNumber.ToString();

				// The pulse takes 0.4 s up plus 0.6 s down, which is 1.0 s and matches each
				// one-second tick.
				StartCoroutine(ScaleUpAndDown(CountdownLabel.transform, Vector3.one, Vector3.one * 1.15f, 0.4f, 0.6f));

				if (StartNumber <= 2)
				{
					SetChildImageButtonEnable("View/Anchor_Left/Back_Btn", false);
					BackKeyLock = true;

					KSystemUI.ins.LockTouch();
					// Closes all open message boxes as the input lock begins.
					KMessageBoxUI.ins.DestroyItemsAll(true);
				}

				yield return new WaitForSeconds(1);

				StartNumber--;
			}

			yield return null;

			if (IsRoomCaptain)
			{
				Net.TemplateServerEvent<Net.BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy
					.StartStoryBookReq(HostID.HostID_Server, RmiContext.ReliableSend, (int)KGlobalData.Ins.groupID);
			}
		}
		/// <summary>
		/// Interpolates scale From→To over UpDurationTime, then back over DownDurationTime. The
		/// last frame's fraction stays below 1, so each phase snaps to its end value afterwards. A
		/// zero duration skips that loop and only sets the end value.
		/// </summary>
		IEnumerator ScaleUpAndDown(Transform TargetTransfrom, Vector3 From, Vector3 To, float UpDurationTime, float DownDurationTime)
		{
			float DeltaTime = 0.0f;

			while (DeltaTime < UpDurationTime)
			{
				TargetTransfrom.localScale = Vector3.Slerp(From, To, DeltaTime / UpDurationTime);
				DeltaTime += Time.deltaTime;
				yield return null;
			}

			TargetTransfrom.localScale = To;
			DeltaTime = 0.0f;

			while (DeltaTime < DownDurationTime)
			{
				TargetTransfrom.localScale = Vector3.Slerp(To, From, DeltaTime / DownDurationTime);
				DeltaTime += Time.deltaTime;
				yield return null;
			}

			TargetTransfrom.localScale = From;
		}
		/// <summary>
		/// A stage TID of 0 leaves the labels unchanged. Otherwise the detail record's BookID leads
		/// to the contents record that holds the subtitle.
		/// </summary>
		protected void SetStageInfo()
		{
			if (KGlobalData.Ins.SelectStageTID != 0)
			{
				var scenarioTID = KGlobalData.Ins.SelectStageTID;
				var bookDetailRecord = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecord(scenarioTID);
				var bookContentsRecord = SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.GetRecord(bookDetailRecord.BookID);

				SetChildLabel("View/Anchor_Left/Quest_Info/Top/SubScenarioName", bookContentsRecord.SubName);
				SetChildLabel("View/Anchor_Left/Quest_Info/Top/QuestTitle", bookDetailRecord.MGoal);
				SetChildLabel("View/Anchor_Left/Quest_Info/Top/QuestDesc", bookDetailRecord.Synopsis);
			}
		}
		/// <summary>
		/// Closes the popup, then sends two requests. The battle server gets the room's P2P group
		/// host ID. The game server gets the invited account, with true for the NOTGUILD group and
		/// false for any other group. It always returns true.
		/// </summary>
		protected bool OnClickInviteFriend(int AccountUID, EFRIENDLISTGROUPTYPE FRIENDLISTGROUPTYPE)
		{
			CUIHomeManager.CloseFriendListPopup();

			if (FRIENDLISTGROUPTYPE == EFRIENDLISTGROUPTYPE.NOTGUILD)	//	친구
			{
				var find = KGlobalData.Ins.FindFriend(AccountUID);

				Net.TemplateServerEvent<Net.BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy
					.InviteRoomFriendOrGuildReq(HostID.HostID_Server, RmiContext.ReliableSend, (int)KGlobalData.Ins.RoomInfo.P2PGroupHostID);

				Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy
					.InviteRoomFriendOrGuildReq(HostID.HostID_Server, RmiContext.ReliableSend, AccountUID, true);
			}
			else	//	길드 그룹
			{
				var find = KGlobalData.Ins.FindGuildMember(AccountUID);

				Net.TemplateServerEvent<Net.BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy
					.InviteRoomFriendOrGuildReq(HostID.HostID_Server, RmiContext.ReliableSend, (int)KGlobalData.Ins.RoomInfo.P2PGroupHostID);

				Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy
					.InviteRoomFriendOrGuildReq(HostID.HostID_Server, RmiContext.ReliableSend, AccountUID, false);
			}

			return true;
		}
		public void Response_StartStoryBook(int roomID)
		{
		}
		public void Response_RemoveInviteUser(string SenderNickName)
		{
			// Walks items["User"] from index 2 down to 0 and resets only the first slot whose
			// pending invite nickname matches. With no match, every slot stays as it is.
			for (int i = 2; i > -1; --i)
			{
				UIGameRoomMultiUser UserSlot = (UIGameRoomMultiUser)items["User"][i];

				if (UserSlot.InviteFriendNickName == SenderNickName)
				{
					UserSlot.NoneSlot();
					break;
				}
			}
		}
		public void Response_EnterRoomNotify()
		{
			SetStageInfo();

			IsRoomCaptain = KGlobalData.Ins.MyUserData.AccountUID == KGlobalData.Ins.RoomInfo.CaptainAccountUID ? true : false;

			if (IsRoomCaptain)
				SetChildEnable("View/Anchor_Right/Start_Btn", true);
			else
			{
				SetChildEnable("View/Anchor_Right/Start_Btn", false);

				// Only non-captains in single or multi mode generate mission data for the selected
				// stage here.
				if (KGlobalData.Ins.gameNetMode == GAMENETMODE.MODE_SINGLE || KGlobalData.Ins.gameNetMode == GAMENETMODE.MODE_MULTI)
					SingletonSD<MissionManager, int, MissionData>.Ins.GenerateMissionData(KGlobalData.Ins.SelectStageTID);
			}

			// Slots are drawn after IsRoomCaptain is set; the leader mark uses the captain UID.
			Response_ChangeRoomSlot();
		}
		public void Response_ChangeRoomSlot()
		{
			// Becomes true only if some slot is EmptySlot. QuickJoin slots look empty but don't
			// enable inviting.
			bool InviteButtonEnable = false;

			foreach (RoomSlot Slot in KGlobalData.Ins.RoomInfo.RoomSlotArray)
			{
				eRoomSlotState roomSlotState = (eRoomSlotState)Slot.SlotState;

				// Empty and QuickJoin slots both get the empty panel. PublicSlot then picks the
				// label and toggle: false gives the invite label, true gives the quick-join label.
				if (roomSlotState == eRoomSlotState.EmptySlot || roomSlotState == eRoomSlotState.QuickJoin)
				{
					if (roomSlotState == eRoomSlotState.EmptySlot) 
						InviteButtonEnable = true;

					RoomSlotList[Slot.SlotNumber].NoneSlot();

					if (roomSlotState == eRoomSlotState.EmptySlot)
						RoomSlotList[Slot.SlotNumber].PublicSlot = false;
					else if (roomSlotState == eRoomSlotState.QuickJoin)
						RoomSlotList[Slot.SlotNumber].PublicSlot = true;
				}
				else if (roomSlotState == eRoomSlotState.Invite)
				{
					RoomSlotList[Slot.SlotNumber].InvitingSlot();
				}
				else if (roomSlotState == eRoomSlotState.Fill)
				{
					// A filled slot looks up its display info by CharUID. Slot states not handled
					// here leave the widget unchanged.
					DisplayCharInfo charInfo = KGlobalData.Ins.GetDisplayCharInfoFind(Slot.CharUID);
					RoomSlotList[Slot.SlotNumber].ProfileSlot(charInfo, KGlobalData.Ins.RoomInfo.CaptainAccountUID);
				}
			}

			SetChildImageButtonEnable("View/Anchor_Right/InviteBattle_Btn", InviteButtonEnable);
		}
		#endregion
	}
}
