/*
 * One slot of the multiplayer room, showing one of three child panels: None (an empty slot,
 * invite-only or quick-join), Inviting, or Profile. The empty slot's mode lives in the None
 * panel's UIToggle, which PublicSlot reads and writes. Clicking an empty slot asks the server to
 * flip that mode and greys the slot out for two seconds; the local toggle is left unchanged. While
 * None is active, OnUpdate rewrites the label every frame, either as green invite text or as
 * quick-join text fading between yellow and white.
 */
using P31;
using Shared;
using System.Collections;
using UnityEngine;

namespace LANLETEC
{
	public class UIGameRoomMultiUser : UIBaseItemEx
	{
		public DisplayCharInfo UserInfo { get; private set; }
		public bool IsInviteEanble{ get; private set; }
		public int SlotNo { get; set; }
		public string InviteFriendNickName { get; set; }
		public UIToggle Check { get; set; }
		/// <summary>
		/// Elapsed time in the current half-second fade; PublicSlotColorInverse holds its
		/// direction.
		/// </summary>
		public float PublicSlotColorDeltaTime { get; private set; }
		public bool PublicSlotColorInverse { get; private set; }

		/// <summary>
		/// The getter reads Check, so it throws if used before OnCreate has assigned the toggle.
		/// </summary>
		public bool PublicSlot
		{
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
			get
			{
				return Check.value;
			}
		}

		protected override void OnCreate()
		{
			base.OnCreate();

			Check = GetComponent<UIToggle>("None");
			SetChildButtonMessage(this.gameObject, "OnClickSlotCheck");

			PublicSlotColorDeltaTime = 0.0f;
			PublicSlotColorInverse = false;

			// The disable overlay starts fully transparent; DisableForSeconds sets its alpha to 1
			// while input is blocked.
			SetChildSpriteColor("None/Disable", new Color(1f, 1f, 1f, 0f));
		}
		/// <summary>
		/// Builds an NGUI colour tag without alpha, e.g. Color32(0x88, 0xB8, 0x14, 0xFF) gives
		/// "88B814".
		/// </summary>
		public static string RGBColorToNGUIHEX(Color32 ThisColor)
		{
			return string.Format("{0:X2}{1:X2}{2:X2}", ThisColor.r, ThisColor.g, ThisColor.b);
		}
		protected override void OnUpdate(float deltaTime)
		{
			if (transform.Find("None").gameObject.activeSelf == false)
				return;

			if (PublicSlot == false)
			{
				SetChildLabel("None/Text", string.Format("[{0}]{1}[-]", RGBColorToNGUIHEX(new Color32(0x88, 0xB8, 0x14, 0xFF)), Singleton<KLangManager>.Ins.GetData("UI_RaidRoom_Label_Invite")));
				return;
			}

			if (PublicSlotColorInverse)
			{
				// The Color converts to Color32 for the hex call. At 0.25 s the fraction is 0.5,
				// so the blue channel is about half.
				Color EffectColor = Color.Lerp(Color.white, Color.yellow, PublicSlotColorDeltaTime / 0.5f);
				SetChildLabel("None/Text", string.Format("[{0}]{1}[-]", RGBColorToNGUIHEX(EffectColor), Singleton<KLangManager>.Ins.GetData("UI_RaidRoom_Label_QuickJoin")));
			}
			else
			{
				Color EffectColor = Color.Lerp(Color.yellow, Color.white, PublicSlotColorDeltaTime / 0.5f);
				SetChildLabel("None/Text", string.Format("[{0}]{1}[-]", RGBColorToNGUIHEX(EffectColor), Singleton<KLangManager>.Ins.GetData("UI_RaidRoom_Label_QuickJoin")));
			}

			PublicSlotColorDeltaTime += deltaTime;

			// Flips direction every 0.5 s, so a full yellow→white→yellow cycle takes 1 s. It
			// starts with yellow to white.
			if (PublicSlotColorDeltaTime >= 0.5f)
			{
				PublicSlotColorInverse = !PublicSlotColorInverse;
				PublicSlotColorDeltaTime = 0.0f;
			}
		}
		public void SetPublicSlot(bool Public)
		{
			// Sends the room's host ID, this slot number and 1 or 0 as bytes; the display does not
			// change here.
			Net.TemplateServerEvent<Net.BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy
				.OpenMyRoomSlotQuickJoinReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, (int)KGlobalData.Ins.RoomInfo.P2PGroupHostID, (byte)SlotNo, (byte)(Public ? 1 : 0));
		}
		public IEnumerator DisableForSeconds(float Seconds)
		{
			// With zero or negative seconds nothing is greyed and the collider stays on.
			if (Seconds <= 0)
				yield break;

			SetChildSpriteColor("None/Disable", new Color(1f, 1f, 1f, 1f));

			var Col = GetComponent<BoxCollider>();
			Col.enabled = false;

			yield return new WaitForSeconds(Seconds);

			Col.enabled = true;

			SetChildSpriteColor("None/Disable", new Color(1f, 1f, 1f, 0f));
		}

		#region Listener
		void OnClickSlotCheck()
		{
			if (transform.Find("None").gameObject.activeSelf == false)
				return;

			// Blocks clicks for 2 seconds before sending, which limits repeated toggle requests.
			StartCoroutine(DisableForSeconds(2.0f));

			SetPublicSlot(!PublicSlot);
		}
		#endregion

		#region UpdateState
		public void NoneSlot()
		{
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
		public void ProfileSlot(DisplayCharInfo Info, int CaptainAccountUID)
		{
			UserInfo = Info;

			SetChildEnable("None", false);
			SetChildEnable("Inviting", false);
			SetChildEnable("Profile", true);
			// The leader mark shows only when this character's account is the captain's.
			SetChildEnable("Profile/Leader", UserInfo.CharDisplayInfo.AccountUID == CaptainAccountUID);

			var PcBaseRecord = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord(UserInfo.CharDisplayInfo.Class);
			
			SetChildSpriteName("Profile/Class", PcBaseRecord.FaceIcon);

			// The localized profile format receives level and nickname as its first two arguments.
			string ProfileWithLevelAndNickName = string.Format(Singleton<KLangManager>.Ins.GetData("Client_UI_Profile"), UserInfo.CharDisplayInfo.Level, UserInfo.CharDisplayInfo.NickName);
			SetChildLabel("Profile/Text", ProfileWithLevelAndNickName);
		}
		#endregion

	}
}
