/*
 * Shows a mail row for item, gamble box or pet rewards. Process keeps the whole MailInfo, hides
 * every title marker and then shows the one for the mail type, sets the reward icon and
 * description, and shows the time left. Delete asks for confirmation before sending DeleteMailReq,
 * while receive sends DetachMailItemReq at once. Both handlers read the stored mail, so Process
 * must run before any click.
 */
using System;
using Shared;
using Net;

namespace LANLETEC
{
	//--------------------------------------------------------------------
	/// <summary>
	/// 우편 보상 아이템(아이템, 펫) 항목 UI (발송 타입, 보낸 주체, 남은 시간) (보낸 사람, 남은 시간)
	/// </summary>
	public class UIPostItem_Item : UIBaseItemEx
	{
		// 우편 1개. ()
		protected MailInfo mPostData;

		protected string path_ItemIcon = "ItemSlot/Item_icon";
		protected string path_PetIcon = "ItemSlot/Pet_icon";
		protected string path_ItemCount = "ItemSlot/Label";

		protected override void OnCreate()
		{
			//------------------
			// Event Listeners
			// - Delete Btn
			SetChildButtonMessage("Delete_Btn", "OnClickDeleteBtn", string.Empty, UIPlaySound.Trigger.OnClick);
			// - Receive Btn
			SetChildButtonMessage("Receive_Btn", "OnClickReceiveBtn", string.Empty, UIPlaySound.Trigger.OnClick);
		}

		//--------------------------------------------------------------------
		// Event Handler
		protected void OnClickDeleteBtn(UnityEngine.GameObject selectedObject)
		{
			// Ids of zero or below are ignored and no request is sent.
			if (mPostData.MailUID <= 0)
			{
				return;
			}

			// The request is sent only if the player confirms, and the id is read from the stored
			// mail when the answer comes.
			KMessageBoxUI.ins.ShowPostDeleteItem((bool delete) =>
				{
					if (delete)
					{
						GameC2S.Proxy gameProxyClient = TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy;
						gameProxyClient.DeleteMailReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, mPostData.MailUID);
					}
				});
		}

		// 아이템 받기.
		protected void OnClickReceiveBtn(UnityEngine.GameObject selectedObject)
		{
			if (mPostData.MailUID <= 0)
			{
				return;
			}

			GameC2S.Proxy gameProxyClient = TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy;
			// Unlike delete, receiving sends the detach request without asking for confirmation.
			gameProxyClient.DetachMailItemReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, mPostData.MailUID);
		}

		//--------------------------------------------------------------------
		#region UI 세팅(public 메서드)
		// 유효 기간.
		public DateTime LimitTime
		{
			set
			{
				TimeSpan leftTime = value - DateTime.Now;
				string str = KUtil.DayHour_ToString(leftTime);
				SetChildLabel("Limit_time", str);
			}
		}

		// 타이틀 제외 모두 감춤.
		public void InitTitle()
		{
			// Process calls this first, so a reused row never keeps an earlier mail's title.
			SetActive("TitleEvent", false);
			SetActive("TitleQuest", false);
			SetActive("TitleSystem", false);
			SetActive("TitleMission", false);
			SetActive("TitleTutorial", false);
		}
		#endregion

		// 처리 (UIPostItem 오버라이딩)
		public void Process(MailInfo postData)
		{
			mPostData = postData;

			InitTitle();

			// 1) 아이템 아이콘 셋팅
			SetItemIcon(postData);

			// 2) 디스플레이 텍스트.(+ 타이틀 출력)
			eMailType mailType = (eMailType)postData.MailType;
			// Item and System mails share the system title, as does any unlisted type. Quest and
			// Mission use SetDesc_Quest, which sets the same Desc label as SetDesc.
			switch (mailType)
			{
				case eMailType.Quest:
					SetActive("TitleQuest", true);
					SetDesc_Quest(postData);
					break;
				case eMailType.Mission:
					SetActive("TitleMission", true);
					SetDesc_Quest(postData);
					break;
				case eMailType.Item:
				case eMailType.System:
					SetActive("TitleSystem", true);
					SetDesc(postData);
					break;
				case eMailType.Tutorial:
					SetActive("TitleTutorial", true);
					SetDesc(postData);
					break;
				case eMailType.Event:
					SetActive("TitleEvent", true);
					SetDesc(postData);
					break;
				default:
					SetActive("TitleSystem", true);
					SetDesc(postData);
					break;
			}

			// 3) 유효 기간
			LimitTime = postData.ExpireTime;
		}

		// 아이템 아이콘 셋팅.
		public void SetItemIcon(MailInfo postData)
		{
			// Both icons start hidden, and each case shows only the icon it fills.
			SetActive(path_ItemIcon, false);
			SetActive(path_PetIcon, false);

			bool iconEmpty = true; // Icon을 셋팅 할 수 있는가?

			eMailItemType type = (eMailItemType)postData.ItemType;
			switch (type)
			{
				case eMailItemType.Item:
					// Item Icon
					RecItemTable itemRecord = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(postData.ItemTableId);
					if (itemRecord != null)
					{
						SetChildSpriteName(path_ItemIcon, itemRecord.ItemIcon);
						// The count comes from the item table's Count, not from the mail: 5 shows
						// "5", while 1 clears the label.
						if (itemRecord.Count > 1)
						{
							SetChildLabel(path_ItemCount, itemRecord.Count.ToString());
						}
						else
						{
							SetChildLabel(path_ItemCount, string.Empty);
						}
						SetActive(path_ItemIcon, true);
						iconEmpty = false;
					}
					break;
				case eMailItemType.GambleBox:
					// GambleBox Icon
					SetChildSpriteName(path_ItemIcon, KDefine.GambleBoxIconName);
					SetChildLabel(path_ItemCount, string.Empty);
					SetActive(path_ItemIcon, true);
					iconEmpty = false;
					break;
				case eMailItemType.Pet:
					// Pet Icon
					RecPetTable petRecord = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(postData.ItemTableId);
					if (petRecord != null)
					{
						// Pets use the separate pet icon and never show a count.
						SetChildSpriteName(path_PetIcon, petRecord.PetIcon);
						SetChildLabel(path_ItemCount, string.Empty);
						SetActive(path_PetIcon, true);	
						iconEmpty = false;
					}
					break;
			}
			// Reached when the item or pet record is missing or the type is not listed. The item
			// sprite and count are cleared and both icons stay hidden.
			if (iconEmpty)
			{
				SetChildSpriteName(path_ItemIcon, string.Empty);
				SetChildLabel(path_ItemCount, string.Empty);
			}
		}

		// 디스플레이 텍스트 셋팅.
		// 퀘스트 우편 전용.
		public void SetDesc_Quest(MailInfo postData)
		{
			// Comment.
			SetChildLabel("Desc", postData.Comment);
		}

		// 디스플레이 텍스트 셋팅.
		public void SetDesc(MailInfo postData)
		{
			// Comment.
			SetChildLabel("Desc", postData.Comment);
		}
	}
}
