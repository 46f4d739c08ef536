/*
 * A guild applicant slot that shows when the join request was made and passes Accept or Refuse for
 * its single member to the UIGuildDetailApplicant found among its parents.
 */
using System;

namespace LANLETEC
{
	using System.Collections.Generic;
	using UnityEngine;

	public class UIGuildJoinSlot : UIGuildBaseSlot
	{
		// 기존 멤버가 가입을 신청했을경우 슬롯 구성
		protected override void OnCreate ()
		{
			base.OnCreate ();
			SetChildButtonMessage ("Accept_Btn", "ClickAccept", string.Empty, UIPlaySound.Trigger.OnClick);
			SetChildButtonMessage ("Refuse_Btn", "ClickRefuse", string.Empty, UIPlaySound.Trigger.OnClick);
		}
			
		public override void InitSlot(Shared.GuildMemberInfo Info)
		{			
			base.InitSlot (Info);
			// The join tick is converted through UIFriendListPopup and printed with a four-digit
			// year and 24-hour time.
			DateTime joinTime = UIFriendListPopup.ParseTickToDateTime (Info.RequireJoindGuildTick);
			SetChildLabel ("JoinTime", joinTime.ToString("yyyy-MM-dd HH:mm:ss"));
		}


		public void ClickAccept()
		{
			// The parent's SendAccept takes a list, so this slot's single AccountUID is wrapped in
			// a one-item list.
			List<int> joinUserList = new List<int>();
			joinUserList.Add(guildMemberInfo.AccountUID);

			UIGuildDetailApplicant guildDetailAppcliant = gameObject.GetComponentInParent<UIGuildDetailApplicant>();
			guildDetailAppcliant.SendAccept(joinUserList); 

			joinUserList.Clear();
			joinUserList = null;
		}

		public void ClickRefuse()
		{
			List<int> refusalUserList = new List<int>();
			refusalUserList.Add(guildMemberInfo.AccountUID);

			UIGuildDetailApplicant guildDetailAppcliant = gameObject.GetComponentInParent<UIGuildDetailApplicant>();
			// Refusal goes through the parent's SendAllRefusal, using the same one-item list form.
			guildDetailAppcliant.SendAllRefusal(refusalUserList); 
			refusalUserList.Clear();
			refusalUserList = null;
		}
	}
}
