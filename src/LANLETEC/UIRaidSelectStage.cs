/*
 * Shows the raid selection book: a column of bookmarks, one per page, and a page of raid buttons
 * built from the raid contents table. OnEnable rebuilds the bookmarks and opens the page of the
 * last selected raid, or the first page when none is stored. Bookmarks and the Prev/Next buttons
 * change CurrentPagePosition and call SetPage, which rebuilds the buttons. Pages holds page
 * numbers, CurrentPagePosition is an index into it, and CurrentPage reads a page number through
 * that index. Each button is named after its raid TID, and clicking it opens a popup for that
 * raid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Nettention.Proud;
using ABI;

namespace LANLETEC {
    public class UIRaidSelectStage : UIBaseRootEx {

		public List<byte> Pages { get; private set;	}

		public byte CurrentPage
		{
			get { return Pages[CurrentPagePosition]; }
		}
		public int CurrentPagePosition
		{ get; private set; }

        protected override void OnCreate()
		{
            base.OnCreate();

			// 메뉴
			SetChildButtonMessage("View/Anchor_Left/Back_Btn", "OnClickCancel", string.Empty, UIPlaySound.Trigger.OnClick);
			SetChildButtonMessage("View/Anchor_Center/Book/Prev_Btn", "OnClickPagePrev");
			SetChildButtonMessage("View/Anchor_Center/Book/Next_Btn", "OnClickPageNext");
		}

		protected override void OnEnable()
		{
			base.OnEnable();

			// 목차 초기화
			Pages = SingletonSD<RaidContentsTable, int, RecRaidContentsTable>.Ins.GetPages();

			// 현재 페이지 초기화
			if (KGlobalData.Ins.SelectRaidStageTID == 0)
			{ CurrentPagePosition = 0; }
			else
			{
				// A stored SelectRaidStageTID is turned into its page's position in Pages, so the
				// book reopens where the player left it; a value of 0 means nothing is stored.
				CurrentPagePosition = SingletonSD<RaidContentsTable, int, RecRaidContentsTable>.Ins.ToPagePosition((ushort)KGlobalData.Ins.SelectRaidStageTID, Pages);
			}

			// 목차 갱신
			{
				// The old bookmarks are destroyed, and any remaining children are detached, so the
				// new bookmarks are the only children of the container.
				DestroyItems("BookMark", true);

				Transform bookmarkContainer = transform.FindChild("View/Anchor_Center/BookMark");
				bookmarkContainer.DetachChildren();

				Vector3 postion = new Vector3(0, 0, 0);
				for (int i = 0; i < Pages.Count; ++i)
				{
					UIRaidSelectStageMark bookmark = UIBaseItemEx.CreateUIItem<UIRaidSelectStageMark>("UI/IxroLia/Raid/RaidStageSelect_BookMark", this, bookmarkContainer);
					bookmark.transform.localPosition = postion;
					bookmark.page = Pages[i];
					AddItem("BookMark", bookmark);
					// Bookmarks stack downward 36 units apart: the first sits at y 0 and the third
					// at y -72.
					postion += new Vector3(0, -36, 0);
				} // end for
			} // end block

			// 페이지 출력
			SetPage(CurrentPage);
		}

		protected void OnClickClose()
		{
			// Leaving raid selection disconnects from the battle server through the home manager.
			CUIHomeManager.Ins.DiscoonectBattleServer(true);
		}

		protected void OnClickSelectStage(GameObject selectedObject)
		{
			// The clicked button's name is its raid TID as written by SetPage, so parsing it back
			// identifies the raid; a non-numeric name would make Convert.ToInt32 throw.
			Int32 stageTid = Convert.ToInt32(selectedObject.name);

			var TableInfo = SingletonSD<RaidContentsTable, int, RecRaidContentsTable>.Ins.GetRecord(stageTid);
			{
				UnityEngine.Object asset = AssetBundleMgr.LoadBundle("UI/IxroLia/Raid/RaidStageSelect_Popup", false, ".txt");
				GameObject go = (GameObject)Instantiate(asset, new Vector3(0, 0, 0), Quaternion.identity) ;
				UIRaidSelectStagePopup popup = go.GetComponent<UIRaidSelectStagePopup>();
				// The popup reads RaidContetnsTID in its OnInitialize to fill in its title, images
				// and rewards.
				popup.RaidContetnsTID = stageTid;
			}
		}

		protected void OnClickCancel()
		{
			OnClickClose();
		}

		protected void OnClickPageMark(GameObject clickedObject)
		{
			UIRaidSelectStageMark clickedPageMark = clickedObject.GetComponent<UIRaidSelectStageMark>();
			List<byte> pages = Pages;
			// Finds the clicked page's position in Pages. If no entry matches, the position stays
			// unchanged and the clicked page is still displayed.
			for (int i = 0; i < pages.Count; ++i)
			{
				if (pages[i] == clickedPageMark.page)
				{
					CurrentPagePosition = i;
					break;
				}
			}
			SetPage(clickedPageMark.page);
		}

		protected void OnClickPagePrev()
		{
			// Prev and Next clamp at the ends, and at an end SetPage just redraws the current
			// page.
			if (CurrentPagePosition > 0)
				--CurrentPagePosition;

			SetPage(CurrentPage);
		}

		protected void OnClickPageNext()
		{
			if (CurrentPagePosition < Pages.Count - 1)
				++CurrentPagePosition;

			SetPage(CurrentPage);
		}

		public void SetPage(byte page)
		{
			// 현재 페이지 북마크 교체
			{
				// Bookmarks were added in Pages order, and this picks one by page - 1, so page
				// numbers are expected to run 1, 2, 3 in list order; page 3 selects the third
				// bookmark.
				UIRaidSelectStageMark pageMark = (UIRaidSelectStageMark)items["BookMark"][page - 1];
				pageMark.Focus();
			}

			// 이전/다음 버튼 표시
			SetChildImageButtonEnable("View/Anchor_Center/Book/Prev_Btn", CurrentPagePosition > 0);
			SetChildImageButtonEnable("View/Anchor_Center/Book/Next_Btn", CurrentPagePosition < Pages.Count - 1);

			// 컨텐츠 리스트 가져오기
			List<RecRaidContentsTable> contents = SingletonSD<RaidContentsTable, int, RecRaidContentsTable>.Ins.GetPage(page);

			// The background comes from the first record, so each page must hold at least one
			// raid.
			Transform buttonContainer = this.transform.FindChild("View/Anchor_Center/Book/Container/");

			// 배경 이미지
			SetChildTexture("View/Anchor_Center/Book", contents[0].BookImg);

			// 컨텐츠 선택버튼 설치
			{
				DestroyItems("Chapter", true);
				buttonContainer.DetachChildren();
				for (int i = 0; i < contents.Count; ++i)
				{
					Int32 contentsTID = contents[i].TID;
					string contentsTIDString = string.Format("{0}", contentsTID);

					UIBaseItemEx button = UIBaseItemEx.CreateUIItem<UIBaseItemEx>("UI/IxroLia/Raid/RaidStageSelect_BookBtn", this, buttonContainer);
					// The TID name is used twice: the message path below finds the button by it,
					// and OnClickSelectStage parses it back.
					button.name = contentsTIDString;
					button.transform.localPosition = new Vector3(contents[i].BtnX, contents[i].BtnY, 0);

					// 메세지 연결
					SetChildButtonMessage("View/Anchor_Center/Book/Container/" + contentsTIDString, "OnClickSelectStage", string.Empty, UIPlaySound.Trigger.OnClick);
					button.GetComponent<UIImageButton>().isEnabled = true;

					// 컨텐츠 선택버튼 이미지 변경
					// 컨텐츠 선택버튼 텍스트 변경
					button.SetChildSpriteName("Img", contents[i].Img);
					button.SetChildLabel("SubNameBg/Label", contents[i].Name);

					AddItem("Chapter", button);

				} // end for
			} // end block
		}
    }

	public class UIRaidSelectStageMark : UIBaseItemEx
	{
		/// <summary>
		/// Setting the page also writes it to the Name_Text label.
		/// </summary>
		public byte page
		{
			get { return _page; }
			set
			{
				_page = value;
				SetChildLabel("Name_Text", _page.ToString());
			}
		}
		private byte _page;

		public UIRaidSelectStageMark() {}

		protected override void OnCreate()
		{
			base.OnCreate();
			// Putting every bookmark toggle in group 1 makes focusing one bookmark clear the
			// others, so only the current page's bookmark stays selected.
			GetComponent<UIToggle>().group = 1;
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			// Clicks are forwarded with this object to the parent's OnClickPageMark, which reads
			// page from it.
			UIButtonMessage message = base.gameObject.AddComponent<UIButtonMessage>();
			message.functionName = "OnClickPageMark";
			message.target = parent.gameObject;
		}

		public void Focus()
		{
			GetComponent<UIToggle>().value = true;
		}

		public void Finish()
		{ 
		}
	}
}
