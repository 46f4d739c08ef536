/*
 * A slot in the player's own guild member list. Each slot shows the guild emblem, hides the friend
 * button from the start and hides the kick button on the player's own row. Kicking asks for
 * confirmation, sends the request and waits for KickOutGuildMemberRet. On success the member is
 * removed from the global guild data and the parent UIGuildDetailApplicant rebuilds the list.
 */
namespace LANLETEC
{
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;
	using Net;
	using Shared;
	using Nettention.Proud;

	// '내' 길드 슬롯 구성
	public class UIGuildMemberSlot : UIGuildBaseSlot
	{
		public enum SLOTTYPE
		{
			Friend,
			Leave
		}

		private UISprite 		guildEmblem;
		private UIImageButton	btnGuildFriend;
		private UIImageButton btnGuildLeave;

		protected override void OnCreate ()
		{
			base.OnCreate ();
			guildEmblem = 		transform.Find("Guild_Emblem").GetComponent<UISprite>();
			btnGuildFriend =	SetChildButtonMessage ("Btn_GuildFriend", "ClickFriend", string.Empty, UIPlaySound.Trigger.OnClick).GetComponent<UIImageButton>();
			btnGuildLeave =		SetChildButtonMessage ("Btn_GuildLeave", "ClickLeave", string.Empty, UIPlaySound.Trigger.OnClick).GetComponent<UIImageButton>();
			// The friend button is hidden as soon as the slot is created; ClickFriend has an empty
			// body.
			btnGuildFriend.gameObject.SetActive(false);
		}

		public override void InitSlot(GuildMemberInfo Info)
		{			
			base.InitSlot (Info);
			UpdateGuildEmblem ();

			// 내가 선택된 슬롯이면 버튼 비활성화
			if(Info.AccountUID == KGlobalData.Ins.MyUserData.AccountUID)
			{
				// Only the leave button is hidden on the player's own row, so this slot offers no
				// way to kick yourself.
				btnGuildLeave.gameObject.SetActive(false);
			}
		}

		//길드 엠블렘 업데이트
		public void UpdateGuildEmblem()
		{
			// The emblem comes from the player's own guild EmblemIndex rather than from the member
			// shown, so every slot shows the same icon.
			guildEmblem.spriteName = SingletonSD<GuildEmblemTable, int, RecGuildEmblemTable>.Ins.GetRecord(KGlobalData.Ins.MyGuildInfo.EmblemIndex).ItemIcon;
		}

		//이력서 보기
		public void ClickFriend()
		{
		}

		//길드 추방
		public void ClickLeave()
		{
			// The localized prompt is formatted with the member's nickname before the OK/Cancel
			// box opens.
			KMessageBoxUI.ins.ShowOkCancelTextBox (string.Format(Singleton<KLangManager>.Ins.GetData ("Client_GuildMember_Out"), guildMemberInfo.Nickname), 
				(bool ok) =>
				{
					if(ok)
					{
						TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.KickOutGuildMemberReq( HostID.HostID_Server, RmiContext.ReliableSend, guildMemberInfo.AccountUID );
						StartCoroutine(RecvKickOut());
					}
				}
			);
		}
			
		IEnumerator RecvKickOut()
		{
			ServerState		serverState			= ServerState.Ready;
			int 			resultAccountUID	= 0;

			CUIHomeManager.Ins.OpenNetWaitPopup();

			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.KickOutGuildMemberRet =
				(
					HostID remote,
					RmiContext rmiContext,
					int errorCode, int accountUID
				) =>
				{
					KErrorCodeMgr.SetErrorCode( errorCode );

					if( errorCode == 0 ) // 추방 성공시에는 관련된 정보를 삭제해준다.
					{
						// The UID from the reply, not the slot's own member, decides which member
						// is removed below.
						resultAccountUID		= accountUID;
						serverState 			= ServerState.Success;
					}
					else
					{
						serverState				= ServerState.Fail;
					}

					return true;
				};

			while( serverState == ServerState.Ready )
				yield return null;

			CUIHomeManager.Ins.CloseNetWaitPopup();

			if( serverState == ServerState.Success )
			{
				// If no member matches the returned UID, the list and the UI are left unchanged.
				GuildMemberInfo memberInfo = KGlobalData.Ins.MyGuildInfo.GetMyMember( resultAccountUID );
				if( memberInfo != null )
				{
					KGlobalData.Ins.MyGuildInfo.MemberList.Remove( memberInfo );
					UIGuildDetailApplicant scriptUIGuildDetailAppcliant = gameObject.GetComponentInParent<UIGuildDetailApplicant>();
					// The coroutine is started on the parent component, so it keeps running even
					// if the rebuild destroys this slot.
					scriptUIGuildDetailAppcliant.StartCoroutine ("StartCreateMemberList", KGlobalData.Ins.MyGuildInfo.MemberList);
				}
			}
			else
			{
				KMessageBoxUI.ins.Show(KErrorCodeMgr.ParseMsg());
			}
		}
	}
}
