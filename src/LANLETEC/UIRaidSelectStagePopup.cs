/*
 * Popup for one raid, chosen by RaidContetnsTID, which must be set before OnInitialize reads it.
 * It shows the raid's name, images, activity cost, recommended level and rewards, and offers quick
 * join or room creation, both gated on the player's activity points. Requests go to the game
 * server. When a Response method is called, it stores the raid in global data, switches the home
 * screen to the raid room and destroys the popup. A failed quick join falls back to creating a
 * room, which checks activity points again.
 */
using System.Collections.Generic;
using Net;
using ABI;
using Nettention.Proud;
using UnityEngine;

namespace LANLETEC
{
	public class UIRaidSelectStagePopup : UIDialog
	{
		public int RaidContetnsTID;

		public UIRaidSelectStagePopup()
		{
		}

		protected override void OnCreate()
		{
			base.OnCreate();
			UIUtils.AttachBackBoxCollider(base.gameObject, true);
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();

			RecRaidContentsTable TableInfo = SingletonSD<RaidContentsTable, int, RecRaidContentsTable>.Ins.GetRecord(RaidContetnsTID);
			SetChildLabel("View/Anchor_Center/Raid_Title", TableInfo.Name);
			SetChildSpriteName("View/Anchor_Center/Boss_Img", TableInfo.PopupImg);

			SetChildButtonMessage("View/Anchor_Center/Close_Btn", "OnClickClose", string.Empty, UIPlaySound.Trigger.OnClick);
			SetChildButtonMessage("View/Anchor_Center/QuickStart_Btn", "OnClick_QuickJoin", string.Empty, UIPlaySound.Trigger.OnClick);
			SetChildButtonMessage("View/Anchor_Center/GoReady_Btn", "OnClick_CreateRoom", string.Empty, UIPlaySound.Trigger.OnClick);

			// The activity cost is shown as an x followed by the number, for example "x5".
			SetChildLabel("View/Anchor_Center/ActivityPoint/ActivityPoint", string.Format("x{0}", TableInfo.NeedActivity));
			SetChildLabel("View/Anchor_Center/RecomLevel/RecomLevel", string.Format(Singleton<KLangManager>.Ins.GetData("Client_UI_Level"), TableInfo.RecomLevel));
			SetChildLabel("View/Anchor_Center/Basic_Box/Exp/Value", TableInfo.RewardEXP.ToString());
			SetChildLabel("View/Anchor_Center/Basic_Box/Gold/Value", TableInfo.RewardGold.ToString());

			// 레이드 모드 보상 아이템 리스트
			List<RecItemTable> Itemlist;
			Itemlist = SingletonSD<RaidResultTable, int, RecRaidResultTable>.Ins.GetRecordByItem(RaidContetnsTID);

			// The three reward icons come from fixed image columns of the raid record.
			SetChildSpriteName("View/Anchor_Center/Item_00/Value", TableInfo.Item1Img);
			SetChildSpriteName("View/Anchor_Center/Item_01/Value", TableInfo.Item2Img);
			SetChildSpriteName("View/Anchor_Center/Item_02/Value", TableInfo.Item3Img);
		}

		private void OnClick_QuickJoin()
		{
			if (AvailableActivityPointCondition() == false)
				return;
			RecRaidContentsTable TableInfo = SingletonSD<RaidContentsTable, int, RecRaidContentsTable>.Ins.GetRecord(RaidContetnsTID);
			GameC2S.Proxy Proxy = TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy;
			// Passes the raid TID and this client's host ID on the battle server.
			Proxy.StoryBookQuickJoinReq(HostID.HostID_Server, RmiContext.ReliableSend, TableInfo.TID, (byte)2, (int)BattleServerSession.Ins.LocalHostID);
		}

		protected void OnClick_CreateRoom()
		{
			/*Activity 포인트 부족 시*/
			if (AvailableActivityPointCondition() == false)
				return;

			RecRaidContentsTable TableInfo = SingletonSD<RaidContentsTable, int, RecRaidContentsTable>.Ins.GetRecord(RaidContetnsTID);

			GameC2S.Proxy Proxy = TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy;
			Proxy.CreateRaidReq(HostID.HostID_Server, RmiContext.ReliableSend, TableInfo.TID, (int)BattleServerSession.Ins.LocalHostID);

			// The selection is stored right after the request is sent, before any reply arrives.
			KGlobalData.Ins.SelectRaidStageTID = TableInfo.TID;
		}

		/// <summary>
		/// Success switches into the raid room. Failure calls OnClick_CreateRoom, so the player
		/// ends up in a new room of the same raid instead.
		/// </summary>
		public void Response_QuickJoin(bool Success)
		{
			if (Success)
			{
				RecRaidContentsTable TableInfo = SingletonSD<RaidContentsTable, int, RecRaidContentsTable>.Ins.GetRecord(RaidContetnsTID);
				KGlobalData.Ins.SelectRaidStageTID = TableInfo.TID;
				KGlobalData.Ins.gameNetMode = GAMENETMODE.MODE_RAID;
				CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_RAID_ROOM;

				OnClickClose();
			}
			else
				OnClick_CreateRoom();
		}

		protected void OnClickClose()
		{
			Destroy(gameObject);
		}

		public override void OnBackKey()
		{
			OnClickClose();
		}

		public void Response_CreateRoom(int roomID)
		{
			RecRaidContentsTable TableInfo = SingletonSD<RaidContentsTable, int, RecRaidContentsTable>.Ins.GetRecord(RaidContetnsTID);

			KGlobalData.Ins.SelectRaidStageTID = TableInfo.TID;
			KGlobalData.Ins.gameNetMode = GAMENETMODE.MODE_RAID;
			CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_RAID_ROOM;

			OnClickClose();
		}

		/// <summary>
		/// Returns false without a message when the raid record is missing. When points fall short,
		/// it shows a toast and returns false; for example, 4 points against a need of 5 fails,
		/// while exactly 5 passes.
		/// </summary>
		public bool AvailableActivityPointCondition()
		{
			RecRaidContentsTable TableInfo = SingletonSD<RaidContentsTable, int, RecRaidContentsTable>.Ins.GetRecord(RaidContetnsTID);
			if (TableInfo == null)
			{
				return false;
			}

			if (KGlobalData.Ins.MyUserData.MyWallet.ActivePoint < TableInfo.NeedActivity)
			{
				string strMsg = Singleton<KLangManager>.Ins.GetData("Client_UI_UISelectStagePopup_MsgBox_NotEnough");
				UIToast.Show(strMsg);
				return false;
			}

			return true;
		}
	}
}
