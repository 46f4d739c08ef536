/*
 * Drives the guild shop panel. On start it asks the server for the current shop list, fills a
 * scrolling grid with one item widget per returned table ID, shows the player's guild points and
 * counts down to the next automatic shop refresh. Every server call follows one pattern: send
 * through the proxy, then a coroutine installs the matching stub handler, shows a wait popup and
 * polls until the handler sets Success or Fail. The shop-list handler writes isReflashTime and
 * reflashDateTime, and Update reads them every frame and re-requests the list when the countdown
 * reaches zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Net;
using ABI;
using Nettention.Proud;
using System;

namespace LANLETEC
{
	public class UIGuildDetailShop : UIBaseRoot
	{
		//카테고리 정보 NGUI
		private UIScrollView	shopScrollView		= null;									// 버튼과 이미지 정보를 가지고 있는 스크롤뷰
		private UIGrid			shopGrid			= null;
		/// <summary>
		/// Set only by a shop-list reply that carries a positive remaining tick; Update uses it to
		/// show or hide the countdown label.
		/// </summary>
		private bool			isReflashTime		= false;							    // 상점 갱신 시간이 있는지?
		/// <summary>
		/// Built as new DateTime(remainTick) and compared against DateTime.Now each frame.
		/// </summary>
		private DateTime		reflashDateTime;											// 갱신 데이트 
		private UILabel			shopReflashTime		= null;
		private UILabel			shopItemCnt			= null;									// 아이템 개수 출력 UI
		private UILabel			guildPoint			= null;									// 보유 길드포인트 출력 UI

		protected override void OnCreate()
		{
			shopScrollView	=	transform.Find("List/ScrollView").GetComponent<UIScrollView>();
			shopGrid		=	transform.Find("List/ScrollView/Grid").GetComponent<UIGrid>();
			shopReflashTime	=	transform.Find("RefreshTime").GetComponent<UILabel>();
			shopItemCnt		=	transform.Find("ItemCount").GetComponent<UILabel>();
			guildPoint		=	transform.Find("RemainGP").GetComponent<UILabel>();
		}

		protected override void OnStart ()
		{
			SetChildButtonMessage("Btn_Reflash", "ClickReflashItem", string.Empty, UIPlaySound.Trigger.OnClick);				//갱신하기 버튼

			// Cleared before the first request so the countdown label stays hidden until a reply
			// supplies a refresh time.
			isReflashTime 			= false;
			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.OpenGuildShopReq (HostID.HostID_Server, RmiContext.ReliableSend);
			StartCoroutine(StartRefreshGuildShop());

			//길드 포인트
			guildPoint.text = string.Format("{0:n0}", KGlobalData.Ins.MyGuildInfo.GuildPoint);
		}

		void	Update ()
		{
			// The activeSelf check avoids calling SetActive on every frame once the label is
			// already hidden.
			if( !isReflashTime && shopReflashTime.gameObject.activeSelf )			// 갱신시간 없는 경우
			{
				shopReflashTime.gameObject.SetActive( false );
			}
			else if( isReflashTime ) // 갱신 시간이 있는 경우
			{				
				if( !shopReflashTime.gameObject.activeSelf )
				{
					shopReflashTime.gameObject.SetActive( true );
				}

				// Only the Hours, Minutes and Seconds parts are printed, so 1 h 5 min 9 s shows as
				// 01:05:09 and any whole days are dropped.
				TimeSpan diffTime	= reflashDateTime.Subtract( System.DateTime.Now );			
				stringBuilder.Remove(0, stringBuilder.Length);		
				stringBuilder.AppendFormat("{0:00}:{1:00}:{2:00}", diffTime.Hours, diffTime.Minutes, diffTime.Seconds );

				shopReflashTime.text = stringBuilder.ToString();

				// 남은 시간이 0이 되면 상점을 갱신해 준다.
				if( diffTime.TotalSeconds <= 0 )
				{
					// The flag is cleared before the new request so this branch fires once rather
					// than on every frame until the reply arrives; the reply sets it again if it
					// carries a new refresh time.
					isReflashTime = false;
					TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.OpenGuildShopReq (HostID.HostID_Server, RmiContext.ReliableSend);
					StartCoroutine(StartRefreshGuildShop());
				}
			}
		}

		public void ShowGuildItemBuyPopup(RecGuildShopTable guildShopTable)
		{
			// Any open purchase question is destroyed first, so the check below passes and only
			// one question box exists at a time.
			KMessageBoxUI.ins.DestroyItems("GUILDITEMSHOPBUYQUESTION", true);

			if( !KMessageBoxUI.ins.IsActiveItems("GUILDITEMSHOPBUYQUESTION") )
			{
				KMessageBoxUI.ins.ShowGuildItemShopBuyQuestion( guildShopTable,
					( bool ok ) =>
					{
						if( ok )
						{
							// Sends the shop record's TID and Category; RecvGuildItem then waits
							// for BuyGuildItemRet.
							TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.BuyGuildItemReq (HostID.HostID_Server, RmiContext.ReliableSend, guildShopTable.TID, guildShopTable.Category);
							StartCoroutine(RecvGuildItem());
						}
					});
			}
		}

		public void RemoveItemList()
		{
			// Only children that carry UIItemShopCustomItem are destroyed; other objects under the
			// grid are kept.
			UIItemShopCustomItem[] itemShopItems = shopGrid.GetComponentsInChildren<UIItemShopCustomItem>();
			for( int j = 0 ; j < itemShopItems.Length ; j++ )
			{
				DestroyObject(itemShopItems[j].gameObject);
			}

			// A zero offset makes the next scroll-view reset start at the top-left of the content.
			shopScrollView.relativePositionOnReset = Vector2.zero;
		}

		public void CreateGuildItem(List<int> itemTIDList)
		{
			// With an empty list nothing is loaded or created, but the grid is still repositioned
			// and the count label shows 0.
			if( itemTIDList.Count > 0 )
			{
				GameObject	originalItemObj	= AssetBundleMgr.LoadBundle("UI/IxroLia/Guild/GuildStore_Custom", false, ".txt") as GameObject;

				// 길드 포인트 소유량 체크
				int ownGuildPoint = KGlobalData.Ins.MyGuildInfo.GuildPoint;

				for(int i = 0 ; i < itemTIDList.Count ; i++ )
				{
					GameObject itemObj			= NGUITools.AddChild( shopGrid.gameObject, originalItemObj );
					UIItemShopCustomItem item	= itemObj.AddComponent<UIItemShopCustomItem>();

					RecGuildShopTable rec =  SingletonSD<GuildShopTable, int, RecGuildShopTable>.Ins.GetRecord(itemTIDList[i]);
					// The grade TID comes from the guild point total read once before the loop, so
					// every item gets the same grade: the one GuildGradeTable maps that total to.
					item.InitItem( rec, SingletonSD<GuildGradeTable, int, RecGuildGradeTable>.Ins.GetRecordByAccrueGuildPoint(ownGuildPoint).TID );
				}
			}

			shopGrid.Reposition();

			shopItemCnt.text = string.Format("{0}", itemTIDList.Count );
		}

		IEnumerator CreateRefreshGuildItem(List<int> itemTIDList)
		{
			// DestroyObject removes objects at the end of the frame, so yielding once keeps the
			// old children out of the grid Reposition that CreateGuildItem performs.
			RemoveItemList();
			yield return null;
			CreateGuildItem(itemTIDList);
		}
        
		IEnumerator RecvGuildItem()
		{
			ServerState serverState 	= ServerState.Ready;
			int			resultItemTID	= 0;

			CUIHomeManager.Ins.OpenNetWaitPopup();

			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.BuyGuildItemRet =
			(
				HostID remote, RmiContext rmiContext, int errorCode, int shopTID
			) =>
			{
				// Stored so that KErrorCodeMgr.ParseMsg can build the failure message after the
				// wait ends.
				KErrorCodeMgr.SetErrorCode( errorCode );

				if( errorCode == 0 ) // 구매 성공
				{
					serverState			= ServerState.Success;
					resultItemTID		= shopTID;
				}
				else
				{
					serverState			= ServerState.Fail;
				}

				return true;
			};

			while( serverState == ServerState.Ready )
				yield return null;

			CUIHomeManager.Ins.CloseNetWaitPopup();

			if( serverState == ServerState.Success )
			{
				// The returned shopTID selects the shop record, and that record's ItemTID selects
				// the item record shown in the result box.
				RecGuildShopTable guildShoptable =  SingletonSD<GuildShopTable, int, RecGuildShopTable>.Ins.GetRecord(resultItemTID);
				RecItemTable itemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(guildShoptable.ItemTID);
				KMessageBoxUI.ins.ShowItemBuyResult( Singleton<KLangManager>.Ins.GetData("Client_GuildStorePopup_BuySuccess"), null, itemTable );

				//길드 포인트
				guildPoint.text = string.Format("{0:n0}", KGlobalData.Ins.MyGuildInfo.GuildPoint);
			}
			else
			{
				KMessageBoxUI.ins.Show( KErrorCodeMgr.ParseMsg() );
			}
		}

		IEnumerator StartRefreshGuildShop()
		{
			ServerState serverState 					= ServerState.Ready;
			List<int> resultGuildShopTIDList			= null;

			// 상점 정보 요청 str
			CUIHomeManager.Ins.OpenNetWaitPopup();

			TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.OpenGuildShopRet =
			(
				HostID remote, RmiContext rmiContext, int errorCode, List<int> guildShopTIDList, long remainTick
			) =>
			{
				//값의 상태를 처리해준다.
				KErrorCodeMgr.SetErrorCode( errorCode );

				if( errorCode == 0 )
				{
					serverState					= ServerState.Success;
					resultGuildShopTIDList		= guildShopTIDList;

					// A remainTick of zero or less leaves isReflashTime and reflashDateTime
					// unchanged, so whatever countdown state was set before stays in place.
					if( remainTick > 0 )
					{
						isReflashTime			= true;
						// remainTick is used as an absolute DateTime tick count, not as a duration
						// added to the current time.
						reflashDateTime			= new DateTime( remainTick );
					}
				}
				else
				{
					serverState					= ServerState.Fail;
				}
				return true;
			};

			while( serverState == ServerState.Ready )
				yield return null;

			CUIHomeManager.Ins.CloseNetWaitPopup();

			// The list is drawn through CreateRefreshGuildItem so the old items are cleared a
			// frame before the new ones are built.
			if( serverState == ServerState.Success ) 
			{
				// 데이터 출력
				StartCoroutine(CreateRefreshGuildItem( resultGuildShopTIDList ));
			}
			else
			{
				KMessageBoxUI.ins.Show( KErrorCodeMgr.ParseMsg() );
			}
		}

		public	void ClickReflashItem()
		{
			// On confirmation a RefreshGuildShopReq is sent, and its result is awaited through
			// StartRefreshGuildShop, which listens on the same OpenGuildShopRet handler the plain
			// list request uses.
			KMessageBoxUI.ins.ShowConfirmPopupMsgBox(
				Singleton<KLangManager>.Ins.GetData("UI_Home_GuildDetailPopup_Btn_Reflash"),
				Singleton<KLangManager>.Ins.GetData("Client_GuildStorePopup_ReflashQuestion"),
						"500", string.Empty, null,
				(bool ok) =>
				{
					if( ok )
					{
						TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.RefreshGuildShopReq (HostID.HostID_Server, RmiContext.ReliableSend);
						StartCoroutine(StartRefreshGuildShop());
					}
				});
		}
	}
}
