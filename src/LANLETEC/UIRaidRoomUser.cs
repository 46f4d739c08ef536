/*
 * Controls one member slot of the raid room, which shows one of three child groups: an empty
 * "None" slot, an "Inviting" slot or a "Profile" of a member. While the empty slot is visible,
 * clicking it asks the battle server to open or close the slot for quick join. The click locks the
 * slot for two seconds and sends the flipped state without changing the toggle locally. OnUpdate
 * redraws the empty slot's label every frame: green invite text when the slot is private, or
 * quick-join text that fades between yellow and white when it is public.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Net;
using Nettention.Proud;

namespace LANLETEC
{
	public class UIRaidRoomUser : UIBaseItemEx
	{
		public Shared.DisplayCharInfo UserInfo
		{
			get;
			private set;
		}

		public bool IsInviteEanble
		{
			get;
			private set;
		}

		public int SlotNo
		{
			get;
			set;
		}

		public string InviteFriendNickName
		{
			get;
			set;
		}

		public UIToggle Check
		{
			get;
			set;
		}

		public float PublicSlotColorDeltaTime
		{
			get;
			private set;
		}

		public bool PublicSlotColorInverse
		{
			get;
			private set;
		}

		/// <summary>
		/// The getter reads the UIToggle found on "None". The setter swaps the effect and the label
		/// text for the new state before it updates the toggle.
		/// </summary>
		public bool PublicSlot
		{
			get
			{
				return Check.value;
			}
			set
			{
				if (value)
				{
					SetChildEnable("None/Slot_EFT1", true);
					SetChildLabel("None/Text", Singleton<KLangManager>.Ins.GetData("UI_RaidRoom_Label_QuickJoin"));
				}
				else
				{
					SetChildEnable("None/Slot_EFT1", false);
					SetChildLabel("None/Text", Singleton<KLangManager>.Ins.GetData("UI_RaidRoom_Label_Invite"));
				}

				Check.value = value;
			}
		}

		protected override void OnCreate()
		{
			base.OnCreate();
			Check = GetComponent<UIToggle>("None");
			SetChildButtonMessage(base.gameObject, "OnClickSlotCheck");
			PublicSlotColorDeltaTime = 0;
			PublicSlotColorInverse = false;
			SetChildSpriteColor("None/Disable",new Color(1,1,1,0));
		}

		/// <summary>
		/// Writes the RGB channels as six hex digits for NGUI's [RRGGBB] markup and drops alpha;
		/// for example, (136, 184, 20) gives "88B814".
		/// </summary>
		public static string RGBColorToNGUIHEX(Color32 ThisColor)
		{
			string HexData;
			HexData = string.Format("{0:X2}{1:X2}{2:X2}", (int)ThisColor.r, (int)ThisColor.g, (int)ThisColor.b);
			return HexData;
		}

		protected override void OnUpdate(float deltaTime)
		{
			// Runs only while the empty slot is shown, so the Inviting and Profile states skip the
			// label animation.
			if (false == transform.Find("None").gameObject.activeSelf)
				return;

			if (false == PublicSlot)
			{
				SetChildLabel("None/Text", string.Format("[{0}]{1}[-]", RGBColorToNGUIHEX(new Color32(136, 184, 20, 255)), Singleton<KLangManager>.Ins.GetData("UI_RaidRoom_Label_Invite")));
				return;
			}

			// Each half cycle lasts 0.5 s, and the lerp factor is elapsed/0.5, so after 0.25 s the
			// colour is halfway. At 0.5 s the direction flips and the timer resets, which makes a
			// full yellow-white-yellow cycle per second.
			if (PublicSlotColorInverse)
			{		
				Color ClorTest = Color.Lerp(Color.white, Color.yellow, PublicSlotColorDeltaTime / 0.5f);
				SetChildLabel("None/Text", string.Format("[{0}]{1}[-]", RGBColorToNGUIHEX((Color32)ClorTest),Singleton<KLangManager>.Ins.GetData("UI_RaidRoom_Label_QuickJoin")));
			}
			else
			{
				Color ClorTest = Color.Lerp(Color.yellow, Color.white, PublicSlotColorDeltaTime / 0.5f);
				SetChildLabel("None/Text", string.Format("[{0}]{1}[-]", RGBColorToNGUIHEX((Color32)ClorTest), Singleton<KLangManager>.Ins.GetData("UI_RaidRoom_Label_QuickJoin")));
			}

			PublicSlotColorDeltaTime += deltaTime;

			if (PublicSlotColorDeltaTime >= 0.5f)
			{
				PublicSlotColorInverse = !PublicSlotColorInverse;
				PublicSlotColorDeltaTime = 0;
			}
		}

		public void SetPublicSlot(bool Public)
		{
			// Sends this slot's number and the room's P2P group host ID, with 1 for public and 0
			// for private.
			TemplateServerEvent<BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy.OpenMyRoomSlotQuickJoinReq(
				HostID.HostID_Server, RmiContext.ReliableSend, (int)KGlobalData.Ins.RoomInfo.P2PGroupHostID, (byte)SlotNo, (byte)(Public ? 1 : 0));
		}

	    public IEnumerator DisableForSeconds(float Seconds)
	    {
			// A non-positive duration ends at once, without touching the collider or the overlay.
			if (Seconds <= 0.0f)
				yield break;

			// The opaque overlay shows the lockout, and disabling the BoxCollider enforces it,
			// because NGUI needs the collider to deliver clicks.
			SetChildSpriteColor("None/Disable", new Color(1, 1, 1,1));
			BoxCollider Col = GetComponent<BoxCollider>();
			Col.enabled = false;

			yield return new WaitForSeconds(Seconds);

			Col.enabled = true;
			SetChildSpriteColor("None/Disable", new Color(1, 1, 1, 0));
		}

		void OnClickSlotCheck()
		{
			if (false == transform.Find("None").gameObject.activeSelf)
				return;

			// The lockout begins before the request is sent, which blocks repeated toggling while
			// the server answers.
			StartCoroutine(DisableForSeconds(2.0f));
			SetPublicSlot(!PublicSlot);
		}
		// 슬롯 상태 셋팅

		public void NoneSlot()
		{
			// Each of the three state methods enables exactly one of the None, Inviting and
			// Profile groups.
			SetChildEnable("None", true);
			SetChildEnable("Inviting", false);
			SetChildEnable("Profile", false);
		}

		public void InvitingSlot()
		{
			SetChildEnable("None", false);
			SetChildEnable("Inviting", true);
			SetChildEnable("Profile", false);
		}

		/// <summary>
		/// Keeps Info as UserInfo and shows the leader mark only when the member's account UID
		/// equals CaptainAccountUID. It then fills the class face icon and the level and nickname
		/// label.
		/// </summary>
		public void ProfileSlot(Shared.DisplayCharInfo Info, int CaptainAccountUID)
		{
			UserInfo = Info;

			SetChildEnable("None", false);
			SetChildEnable("Inviting", false);
			SetChildEnable("Profile", true);
			SetChildEnable("Profile/Leader", UserInfo.CharDisplayInfo.AccountUID == CaptainAccountUID);

			RecPcBaseTable ClassInfo = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord(UserInfo.CharDisplayInfo.Class);

			SetChildSpriteName("Profile/Class", ClassInfo.FaceIcon);
			string strLevelNickname = string.Format(Singleton<KLangManager>.Ins.GetData("Client_UI_Profile"),
				UserInfo.CharDisplayInfo.Level, UserInfo.CharDisplayInfo.NickName);
			SetChildLabel("Profile/Text", strLevelNickname);
		}
	}
}
