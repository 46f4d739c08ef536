/*
 * Shows a guild's pending join applicants and lets the viewer accept or reject all of them at
 * once. Each time the panel is enabled, StartCreateJoinList rebuilds the grid from the shared
 * WaitMemberList in KGlobalData. Each click handler collects every waiting AccountUID and sends
 * one request to the server. It then starts a coroutine that opens a wait popup, sets the matching
 * reply delegate on the stub, and polls each frame until that delegate fires. The UIDs in the
 * reply update the shared lists: accepted members move into MemberList and rejected ones are only
 * removed. The grid is then rebuilt from what remains.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Net;
using Nettention.Proud;

namespace LANLETEC
{
	// 길드 상세(마스터)
	public class UIGuildDetailApplicant : UIBaseRoot
	{
		/// <summary>
		/// Scroll view, grid and count label are found once in OnCreate by fixed child path, and
		/// StartCreateJoinList relies on all three.
		/// </summary>
		private UIScrollView joinScrollView;
		private UIGrid joinGrid;
		private UILabel joinCount;

		protected override void OnCreate()
		{
			joinScrollView = transform.Find("List/ScrollView").GetComponent<UIScrollView>();
			joinGrid = transform.Find("List/ScrollView/Grid").GetComponent<UIGrid>();
			joinCount = transform.Find("Applicant").GetComponent<UILabel>();

			// 버튼 이벤트 등록
			SetChildButtonMessage("Btn_AllRefusal", "ClickAllRefusal", string.Empty, UIPlaySound.Trigger.OnClick);
			SetChildButtonMessage("Btn_AllAccept", "ClickAllAccept", string.Empty, UIPlaySound.Trigger.OnClick);


		}


		protected override void OnEnable()
		{
			// The list is rebuilt on every enable, so it shows WaitMemberList as it stands at that
			// moment.
			StartCoroutine(StartCreateJoinList(KGlobalData.Ins.MyGuildInfo.WaitMemberList));
		}

		public void SendAccept(List<int> accountUIDList)
		{
			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.AllConsentGuildMemberReq(HostID.HostID_Server, RmiContext.ReliableSend, accountUIDList);
			// Unity runs a started coroutine up to its first yield right away, so the reply
			// delegate is set before this method returns.
			StartCoroutine(RecvAllAccept());

		}

		public void SendAllRefusal(List<int> accountUIDList)
		{
			// An empty list sends nothing and opens no wait popup; SendAccept has no such check.
			if (accountUIDList.Count > 0)
			{
				TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.AllRejectJoinGuildMemberReq(HostID.HostID_Server, RmiContext.ReliableSend, accountUIDList);
				StartCoroutine(RecvAllRefusal());
			}
		}



		/// <summary>
		/// Destroys the old slots, waits a frame, then adds one GuildJoinItem per entry with a
		/// UIGuildJoinSlot marked non-master, and asks the grid to reposition.
		/// </summary>
		IEnumerator StartCreateJoinList(List<GuildMemberInfo> list)
		{
			// 클리어
			UIGuildJoinSlot[] oldMember = joinGrid.GetComponentsInChildren<UIGuildJoinSlot>();
			for (int i = 0; i < oldMember.Length; ++i)
				DestroyObject(oldMember[i].gameObject);
			joinScrollView.relativePositionOnReset = Vector2.zero;

			// Unity destroys objects at the end of the frame, so this yield lets the old slots go
			// before the new ones are added.
			yield return null;

			// The label format receives the applicant count as its only argument.
			joinCount.text = string.Format(Singleton<KLangManager>.Ins.GetData("Client_GuildAdministaror_memberCount"), list.Count);

			GameObject sourceObj = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Guild/GuildJoinItem", false, ".txt") as GameObject;

			for (int i = 0; i < list.Count; ++i)
			{
				GuildMemberInfo info = list[i];

				GameObject newSlot = NGUITools.AddChild(joinGrid.gameObject, sourceObj);
				UIGuildJoinSlot joinSlot = newSlot.AddComponent<UIGuildJoinSlot>();
				joinSlot.InitSlot(info);
				joinSlot.SetMaster(false);
			}

			joinGrid.repositionNow = true;

			yield return null;
		}







		IEnumerator RecvAllRefusal()
		{
			ServerState state = ServerState.Ready;
			List<int> rejectList = null;

			CUIHomeManager.Ins.OpenNetWaitPopup();
			// Assigning the delegate replaces any earlier handler; the handler stores the returned
			// UID list and sets state to Success, which ends the loop below.
			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.AllRejectJoinGuildMemberRet = delegate(HostID remote, RmiContext rmiContext, int errorCode, List<int> accountUIDList)
				{
					state = ServerState.Success;
					rejectList = accountUIDList;
					return true;
				};

			// Polls once per frame with no time limit, so the wait popup stays open until the
			// reply arrives.
			while (state == ServerState.Ready)
				yield return null;

			CUIHomeManager.Ins.CloseNetWaitPopup();

			// Each returned UID is looked up among the waiting members, and unknown UIDs are
			// skipped; for example, a reply of [7, 9] with only 7 waiting removes just 7.
			for (int i = 0; i < rejectList.Count; ++i)
			{
				GuildMemberInfo memberInfo = KGlobalData.Ins.MyGuildInfo.GetWaitMember(rejectList[i]);

				if (null != memberInfo)
					KGlobalData.Ins.MyGuildInfo.WaitMemberList.Remove(memberInfo);
			}

			StartCoroutine(StartCreateJoinList(KGlobalData.Ins.MyGuildInfo.WaitMemberList));
			if (null != rejectList)
			{
				rejectList.Clear();
				rejectList = null;
			}
		}

		IEnumerator RecvAllAccept()
		{
			ServerState state = ServerState.Ready;
			List<int> rejectList = null;
			CUIHomeManager.Ins.OpenNetWaitPopup();
			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.AllConsentGuildMemberRet = delegate(HostID remote, RmiContext rmiContext, int errorCode, List<int> accountUIDList)
				{
					state = ServerState.Success;
					rejectList = accountUIDList;
					return true;
				};

			while (state == ServerState.Ready)
				yield return null;

			CUIHomeManager.Ins.CloseNetWaitPopup();

			// The same GuildMemberInfo object is appended to MemberList before it is taken out of
			// WaitMemberList.
			for (int i = 0; i < rejectList.Count; ++i)
			{
				GuildMemberInfo memberInfo = KGlobalData.Ins.MyGuildInfo.GetWaitMember(rejectList[i]);

				if (null != memberInfo)
				{
					KGlobalData.Ins.MyGuildInfo.MemberList.Add(memberInfo);
					KGlobalData.Ins.MyGuildInfo.WaitMemberList.Remove(memberInfo);
				}
			}

			StartCoroutine(StartCreateJoinList(KGlobalData.Ins.MyGuildInfo.WaitMemberList));
			if (null != rejectList)
			{
				rejectList.Clear();
				rejectList = null;
			}
		}

		/// <summary>
		/// Snapshots every waiting AccountUID. The local list is cleared after the send call
		/// returns, and the reply handler works from the list the server sends back.
		/// </summary>
		public void ClickAllRefusal()
		{
			List<int> rejectList = new List<int>();

			for (int i = 0; i < KGlobalData.Ins.MyGuildInfo.WaitMemberList.Count; ++i)
			{
				rejectList.Add(KGlobalData.Ins.MyGuildInfo.WaitMemberList[i].AccountUID);
			}

			SendAllRefusal(rejectList);
			rejectList.Clear();
			rejectList = null;
		}

		public void ClickAllAccept()
		{
			List<int> rejectList = new List<int>();

			for (int i = 0; i < KGlobalData.Ins.MyGuildInfo.WaitMemberList.Count; ++i)
			{
				rejectList.Add(KGlobalData.Ins.MyGuildInfo.WaitMemberList[i].AccountUID);
			}

			SendAccept(rejectList);
			rejectList.Clear();
			rejectList = null;
		}

	}
}
