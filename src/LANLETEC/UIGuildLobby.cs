/*
 * Drives the guild lobby screen. It has a top area and a scrolling list of guilds. The top area
 * shows one of three panels: the player's own guild, a pending join request with its countdown, or
 * guild creation. DisplayUI picks that panel from KGlobalData, then restarts the list coroutine
 * for the current GuildViewMode. That coroutine picks one of three shared lists (ranking, search
 * result or recommended) and passes it to Display_CommonResult. The search, join, cancel and
 * create buttons only send requests or open popups, and no reply is handled in this class.
 * OnUpdate refreshes the request countdown every frame and drops a request once it has expired.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using GameC2S;
using Shared;
using Net;
using Nettention.Proud;

namespace LANLETEC
{
	public class UIGuildLobby : UIBaseRootEx
	{
		UIDraggablePanel2 guildScrollView;
		/// <summary>
		/// Selects which KGlobalData guild list DisplayUI shows; it is reset to NormalResult on
		/// every enable.
		/// </summary>
		public EGuildViewMode GuildViewMode { get; protected set; }
		protected override void OnCreate()
		{
			base.OnCreate();

			// 버튼 등록		
			SetChildButtonMessage("View/Anchor_Left/Back_Btn", "OnClickBack");  //뒤로가기 

			SetChildButtonMessage("View/Anchor_Center/SearchGuild/Btn_SearchGuild", "OnClickSearchGuild"); //길드 검색
			SetChildButtonMessage("View/Anchor_Center/SearchGuild/Btn_Rank", "OnClickRankingGuild");  // 등급 순위
			SetChildButtonMessage("View/Anchor_Center/SearchGuild/Btn_RecommendGuild", "OnClickRecommendGuild"); //추천 길드

			SetChildButtonMessage("View/Anchor_Center/CreateGuild/Btn_CreateGuild", "OnClickCreateGuild");  // 길드 생성
			SetChildButtonMessage("View/Anchor_Center/RequireJoinedGuild/ApplytoCancel", "OnClickJoinRequestCancel"); // 신청 취소


			guildScrollView = this.transform.Find("ScrollView").GetComponent<UIDraggablePanel2>();
		}



		protected override void OnEnable()
		{
			base.OnEnable();
			// Each time the lobby is shown, it starts on the ranking list.
			GuildViewMode = EGuildViewMode.NormalResult;

			DisplayUI();
		}

		protected void OnClickBack()
		{
			CUIHomeManager.Ins.BackState();
		}


		public void DisplayUI()
		{
			// Three panel states, checked in this order: having a guild wins over a pending
			// request, and the create panel shows only when neither applies.
			if (KGlobalData.Ins.HasGuildInfo)
			{
				SetChildEnable("View/Anchor_Center/MyGuild", true);
				SetChildEnable("View/Anchor_Center/CreateGuild", false);
				SetChildEnable("View/Anchor_Center/RequireJoinedGuild", false);

				UIGuildLobbyItem item = UIBaseItemEx.CreateUIItemExist<UIGuildLobbyItem>("View/Anchor_Center/MyGuild", this);
				item.SetItemData(KGlobalData.Ins.MyGuildInfo);
				item.SetChildButtonMessage(gameObject, "OnClickGuildLobbyItem");
			}
			else if (KGlobalData.Ins.HasGuildJoinRequested)
			{
				SetChildEnable("View/Anchor_Center/MyGuild", false);
				SetChildEnable("View/Anchor_Center/CreateGuild", false);
				SetChildEnable("View/Anchor_Center/RequireJoinedGuild", true);

			}
			else
			{
				SetChildEnable("View/Anchor_Center/MyGuild", false);
				SetChildEnable("View/Anchor_Center/CreateGuild", true);
				SetChildEnable("View/Anchor_Center/RequireJoinedGuild", false);
				//길드 생성 요청
				{
					// The level needed to create a guild comes from record 1 of the
					// contents-use-level table. Below that level the button stays visible but is
					// disabled.
					int levelDemmand = Convert.ToInt32(SingletonSD<ContentsUseLevelTable, int, RecContentsUseLevelTable>.Ins.GetRecord(1).UseGuildCreate);

					if (KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Level >= levelDemmand)
					{
						SetChildImageButtonEnable("View/Anchor_Center/CreateGuild/Btn_CreateGuild", true);
					}
					else
					{
						SetChildImageButtonEnable("View/Anchor_Center/CreateGuild/Btn_CreateGuild", false);
					}
				}
				

			}

			// Coroutines are started by name so that StopCoroutine with the same name can cancel a
			// previous run first. The list is refreshed whichever top panel was chosen.
			switch (GuildViewMode)
			{
				case EGuildViewMode.NormalResult:
					this.StopCoroutine("Display_NormalResult");
					this.StartCoroutine("Display_NormalResult");
					break;

				case EGuildViewMode.SearchResult:
					base.StopCoroutine("Display_SearchResult");
					base.StartCoroutine("Display_SearchResult");
					break;

				case EGuildViewMode.RecommendResult:
					base.StopCoroutine("Display_RecommendResult");
					base.StartCoroutine("Display_RecommendResult");
					break;
			}


		}

		protected override void OnUpdate(float deltaTime)
		{
			base.OnUpdate(deltaTime);
			//가입 대기중.. 남은시간 갱신 
			if (!KGlobalData.Ins.HasGuildInfo && KGlobalData.Ins.HasGuildJoinRequested)
			{
				// A join request expires three days after GuildJoinRequestedTime, compared against
				// UtcNow; a request made at 10:00 on day 1 expires at 10:00 on day 4.
				DateTime TermTime = KGlobalData.Ins.GuildJoinRequestedTime.AddDays(3);
				TimeSpan leftTimeSpan = TermTime - System.DateTime.UtcNow;
				if (TermTime < System.DateTime.UtcNow)
				{
					// Once the request has expired, the requested guild name is cleared and the
					// panels are redrawn.
					KGlobalData.Ins.GuildJoinRequestedName = string.Empty;
					DisplayUI();
				}
				else
				{
					{
						// TotalHours is truncated, so the hour value can go past 24; for example,
						// 1 day 5 h 12 min 30 s left gives the arguments 29, 12 and 30.
						int leftHour = (int)leftTimeSpan.TotalHours;
						string TimeString = string.Format(Singleton<KLangManager>.Ins.GetData("UI_Home_GuildLobby_Label_ApplyReset"), leftHour, leftTimeSpan.Minutes, leftTimeSpan.Seconds);
						SetChildLabel("View/Anchor_Center/RequireJoinedGuild/RequireJoinedTime", TimeString);
					}

					{
						string Desc = string.Format(Singleton<KLangManager>.Ins.GetData("UI_Home_GuildLobby_Label_Desc2"), KGlobalData.Ins.GuildJoinRequestedName);
						SetChildLabel("View/Anchor_Center/RequireJoinedGuild/Desc", Desc);
					}
				}
			}
		}


		void OnClickCreateGuild()
		{
			CUIHomeManager.Ins.OpenGuildCreatePopup(EGuildCreatePopupType.Create);
		}

		void OnClickJoinRequestCancel()
		{
			// Sends the cancel request with no wait popup and does not redraw the screen.
			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.CancelWaitGuildMemberReq(HostID.HostID_Server, RmiContext.ReliableSend);
		}

		protected void OnClickSearchGuild()
		{
			// The mode is switched before the input is checked, so a rejected search still leaves
			// SearchResult selected.
			GuildViewMode = EGuildViewMode.SearchResult;
			UIInput Input = GetComponent<UIInput>("View/Anchor_Center/SearchGuild/Input_GuildName");
			// Names shorter than three characters are refused locally with a toast; "ab" is
			// refused and "abc" is sent.
			if ((string.IsNullOrEmpty(Input.value)) || (Input.value.Length < 3))
			{
				UIToast.Show(Singleton<KLangManager>.Ins.GetData("Client_UI_InputLengthIsShort"));
				return;
			}

			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.SearchGuildReq(HostID.HostID_Server, RmiContext.ReliableSend, Input.value);
		}

		protected void OnClickRecommendGuild()
		{
			UIInput Input = GetComponent<UIInput>("View/Anchor_Center/SearchGuild/Input_GuildName");
			Input.value = string.Empty;

			// The search box is cleared either way, but the list is redrawn only when the mode
			// actually changes.
			if (GuildViewMode != EGuildViewMode.RecommendResult)
			{
				GuildViewMode = EGuildViewMode.RecommendResult;
				DisplayUI();
			}
		}

		protected void OnClickRankingGuild()
		{
			UIInput Input = GetComponent<UIInput>("View/Anchor_Center/SearchGuild/Input_GuildName");
			Input.value = string.Empty;

			if (GuildViewMode != EGuildViewMode.NormalResult)
			{
				GuildViewMode = EGuildViewMode.NormalResult;
				DisplayUI();
			}
		}

		protected void OnClickGuildLobbyItem(GameObject ClickedItem)
		{
			UIGuildLobbyItem LobbyItem = ClickedItem.GetComponentInParent<UIGuildLobbyItem>();
			KGlobalData.Ins.LastSelectedGuildInfo = LobbyItem.GuildInfo;

			// Popup type: the guild leader gets MASTER, anyone listed as a member gets MEMBER, and
			// everyone else gets GUEST.
			if (KGlobalData.Ins.MyUserData.AccountUID == LobbyItem.GuildInfo.LeaderAccountUID)	// 길드 마스테
			{
				KMessageBoxUI.ins.ShowGuildDetailPopup(UIGuildDetailPopup.POPUPTYPE.MASTER);
			}
			else
			{
				// 길드 멤버인가?
				GuildMemberInfo memberInfo = KGlobalData.Ins.FindGuildMember(LobbyItem.GuildInfo, KGlobalData.Ins.MyUserData.AccountUID);
				if (memberInfo != null)
				{
					KMessageBoxUI.ins.ShowGuildDetailPopup(UIGuildDetailPopup.POPUPTYPE.MEMBER);
				}
				else
				{
					KMessageBoxUI.ins.ShowGuildDetailPopup(UIGuildDetailPopup.POPUPTYPE.GUEST);
				}
			}
		}

		protected void OnClickGuildLobbyItemJoinGuild(GameObject ClickedItem)
		{
			UIGuildLobbyItem LobbyItem = ClickedItem.GetComponentInParent<UIGuildLobbyItem>();
			KGlobalData.Ins.LastSelectedGuildInfo = LobbyItem.GuildInfo;

			// Joining is refused on the client once the selected guild lists 50 or more members.
			if (KGlobalData.Ins.LastSelectedGuildInfo.MemberList.Count >= 50)
			{
				UIToast.Show(Singleton<KLangManager>.Ins.GetData("UI_Msg_JoinGuildMemberReq_Error"));
				return;
			}

			// This class opens the wait popup here but never closes it.
			CUIHomeManager.Ins.OpenNetWaitPopup();
			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.JoinGuildMemberReq(HostID.HostID_Server, RmiContext.ReliableSend, KGlobalData.Ins.LastSelectedGuildInfo.GuildName);
		}

		IEnumerator Display_CommonResult(List<GuildInfo> GuildList)
		{
			// Waits one frame, then loads the GuildLobbyItem template and initialises the panel
			// with the list's count and a per-row fill callback.
			yield return null;
			guildScrollView.TemplatePrefab = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Guild/GuildLobbyItem", false, ".txt") as GameObject;
			// The callback fills a reused row for one index and adds a UIGuildLobbyItem if the row
			// has none. The join button is hidden for players who have a guild and disabled while
			// a request is pending. It is enabled and wired only when neither applies.
			guildScrollView.Init(GuildList.Count, true, delegate(UIListItem item, int index)
			{
				if (index < GuildList.Count)
				{
					GuildInfo Info = GuildList[index];
					UIGuildLobbyItem uiGuildLobbyItem = item.Target.GetComponent<UIGuildLobbyItem>();
					if (uiGuildLobbyItem == null)
					{
						uiGuildLobbyItem = item.Target.gameObject.AddComponent<UIGuildLobbyItem>();
					}
					uiGuildLobbyItem.SetItemData(Info);
					uiGuildLobbyItem.SetChildButtonMessage(gameObject, "OnClickGuildLobbyItem");
					uiGuildLobbyItem.SetChildEnable("Btn_GuildJoin", !KGlobalData.Ins.HasGuildInfo);

					if (KGlobalData.Ins.HasGuildInfo || KGlobalData.Ins.HasGuildJoinRequested)
					{
						uiGuildLobbyItem.SetChildImageButtonEnable("Btn_GuildJoin", false);
					}
					else
					{
						uiGuildLobbyItem.SetChildImageButtonEnable("Btn_GuildJoin", true);
						uiGuildLobbyItem.SetChildButtonMessage(gameObject, "Btn_GuildJoin", "OnClickGuildLobbyItemJoinGuild");

					}
				}
			});

			yield return null;
		}

		IEnumerator Display_NormalResult()
		{
			// With no list in KGlobalData, this coroutine starts nothing.
			if (null == KGlobalData.Ins.GuildRankingList)
			{
				yield break;
			}
			this.StopCoroutine("Display_CommonResult");
			// Stops any running Display_CommonResult before starting a new one with this list.
			this.StartCoroutine("Display_CommonResult", KGlobalData.Ins.GuildRankingList);
		}

		IEnumerator Display_SearchResult()
		{
			if (null == KGlobalData.Ins.SearchedGuildList)
			{
				yield break;
			}
			this.StopCoroutine("Display_CommonResult");
			this.StartCoroutine("Display_CommonResult", KGlobalData.Ins.SearchedGuildList);
		}

		IEnumerator Display_RecommendResult()
		{
			if (null == KGlobalData.Ins.RecommendGuildList)
			{
				yield break;
			}
			this.StopCoroutine("Display_CommonResult");
			this.StartCoroutine("Display_CommonResult", KGlobalData.Ins.RecommendGuildList);

		}
    }
}
