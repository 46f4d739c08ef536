/*
 * Handles the notice and the event banners shown on entering the home screen. UINotice decides
 * once per enable whether the notice popup, the banner popup or the lobby comes next. Each popup
 * can record a "closed until" time one day ahead in local save data, which suppresses it until
 * that time passes. The notice popup chains to the banner popup when it closes. The banner popup
 * downloads an XML list and one image per banner.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace LANLETEC
{
	/// <summary>
	/// Runs ProcessIfNoticePopup on the first update after each enable, so the check happens once
	/// per showing rather than every frame.
	/// </summary>
	public class UINotice : UIBaseRootEx
	{
		public bool OnceUpdate { get; private set; }
		
		protected override void OnEnable()
		{
			base.OnEnable();
			
			OnceUpdate = false;
		}
		
		protected override void OnUpdate(float deltaTime)
		{
			base.OnUpdate(deltaTime);
		
			
			if (OnceUpdate == false)
			{
				OnceUpdate = true;
				
				ProcessIfNoticePopup();
			}
		}

		/// <summary>
		/// Empty override, so the back key does nothing on this screen.
		/// </summary>
		public override void OnBackKey()
		{
		}

		/// <summary>
		/// A missing or expired notice close time opens the notice. An expired time is cleared and
		/// saved first, so the check does not repeat. A close time still in the future moves on to
		/// the same check for the banner, and if the banner is also suppressed, goes straight to
		/// the lobby. For example, closing with the box checked at 10:00 UTC suppresses the popup
		/// until 10:00 UTC the next day.
		/// </summary>
		private void ProcessIfNoticePopup()
		{
			if (Singleton<LocalDataManager>.Ins.SaveData.NoticeCloseSaveTime.IsNullOrEmpty() == true)
			{
				CUIHomeManager.OpenNoticePopup();
			}
			else
			{
				DateTime LastSaveTime = Singleton<LocalDataManager>.Ins.SaveData.NoticeCloseSaveTime.ToDateTime();

				if (LastSaveTime < DateTime.UtcNow)
				{
					Singleton<LocalDataManager>.Ins.SaveData.NoticeCloseSaveTime.Clear();
					Singleton<LocalDataManager>.Ins.Save();
					
					CUIHomeManager.OpenNoticePopup();
				}
				else
				{
					if (Singleton<LocalDataManager>.Ins.SaveData.NoticeBannerCloseSaveTime.IsNullOrEmpty() == true)
					{
						CUIHomeManager.OpenNoticeBannerPopup();
					}
					else
					{
						DateTime LastBannerSaveTime = Singleton<LocalDataManager>.Ins.SaveData.NoticeBannerCloseSaveTime.ToDateTime();
						
						if (LastBannerSaveTime < DateTime.UtcNow)
						{
							Singleton<LocalDataManager>.Ins.SaveData.NoticeBannerCloseSaveTime.Clear();
							Singleton<LocalDataManager>.Ins.Save();
							
							CUIHomeManager.OpenNoticeBannerPopup();
						}
						else
						{
							CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_LOBBY;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// One banner entry; Position is the banner's index in BannerXmlDataList and also the name of
	/// its item object.
	/// </summary>
	public class BannerXmlData
	{
		public int	Position;
		public string URL;
		public string Link;
	}

	public class UINoticeBannerPopup : UIDialog
	{
		public UIToggleGroup EnableToggleGroup { get; private set; }
		public bool EnableAutoClose { get; private set; }
		
		public List<BannerXmlData> BannerXmlDataList { get; private set; }
		
		protected override void OnCreate()
		{
			base.OnCreate();

			SetChildButtonMessage("View/btn_Close", "OnClickClose");

			// The toggle group sends its events to this object, which is how OnClickToggle is
			// reached.
			EnableToggleGroup = GetComponentInChildren<UIToggleGroup>();
			EnableToggleGroup.EventReceiver = gameObject;
			EnableToggleGroup.DeactivateToggle = true;
			
			BannerXmlDataList = new List<BannerXmlData>();
		}
		
		protected override void OnEnable()
		{
			base.OnEnable();
			
			// The "do not show" toggle is pre-selected only when no banner close time is stored.
			if (Singleton<LocalDataManager>.Ins.SaveData.NoticeBannerCloseSaveTime.IsNullOrEmpty() == true)
			{
				EnableToggleGroup.SelectToggle("Chk_Service");
			}
			
			StartCoroutine(Display_Items());
		}

		public override void OnBackKey()
		{
			ProcessClose();
		}
		
		private void OnClickToggle(UIToggle ActiveToggle)
		{
			EnableAutoClose = ActiveToggle.value;
		}
		
		/// <summary>
		/// When the toggle is on, it stores now plus one day as the banner close time before
		/// closing.
		/// </summary>
		private void OnClickClose()
		{
			if (EnableAutoClose == true)
			{
				DateTime LimitTime = DateTime.UtcNow.AddDays(1.0d);
				
				Singleton<LocalDataManager>.Ins.SaveData.NoticeBannerCloseSaveTime.SetDateTime(LimitTime);
				Singleton<LocalDataManager>.Ins.Save();
			}
			
			ProcessClose();
		}
		
		/// <summary>
		/// Only moves to the lobby when the home flow is in the notice state, then closes the
		/// banner popup.
		/// </summary>
		private void ProcessClose()
		{
			if (CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_NOTICE)
			{
				CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_LOBBY;
			}

			CUIHomeManager.CloseNoticeBannerPopup();
		}
		
		/// <summary>
		/// The index comes from the item's name, set from Position in Display_Items. It is checked
		/// against the list before the link is opened, and an empty link opens nothing.
		/// </summary>
		private void OnClickBanner(GameObject ItemObj)
		{
			int Index = Convert.ToInt32(ItemObj.name);
			
			if (Index == -1) return;
			if (Index >= BannerXmlDataList.Count) return;
			
			string url = BannerXmlDataList[Index].Link;
			
			if (!string.IsNullOrEmpty(url))
			{
				Application.OpenURL(url);
			}
		}
		
		/// <summary>
		/// Clears old items, waits one frame, downloads Banner.xml, then fetches each BANNER
		/// element's image in order before the grid is repositioned.
		/// </summary>
		private IEnumerator Display_Items()
		{
			UIGrid Grid = GetComponentInChildren<UIGrid>();
			
			// 배너 아이템 리스트를 삭제한다.
			DestroyItems("BANNERLIST", true);
			yield return null;
			
			// 배너 아이템 리스트 다운로드
			BannerXmlDataList.Clear();
			
			using (WWW BannerWeb = new WWW(KGlobalData.ASSETBUNDLE_URL + "Banner.xml"))
			{
				yield return BannerWeb;
				
				if (string.IsNullOrEmpty(BannerWeb.error))
				{
					int Position = 0;
					
					System.Xml.XmlDocument XmlDocument = new System.Xml.XmlDocument();
					// With no resolver, LoadXml does not fetch external resources that the XML
					// refers to.
					XmlDocument.XmlResolver = null;
					XmlDocument.LoadXml(BannerWeb.text);
					
					if (XmlDocument.DocumentElement.ChildNodes.Count > 0)
					{
						foreach (System.Xml.XmlNode BannerNode in XmlDocument.DocumentElement.ChildNodes)
						{
							System.Xml.XmlElement BannerElement = BannerNode as System.Xml.XmlElement;
							
							// Element names are matched without regard to case, so "banner" and
							// "Banner" both count, and other elements are skipped.
							if (BannerElement != null && BannerElement.Name.ToUpper().CompareTo("BANNER") == 0)
							{
								BannerXmlData Data = new BannerXmlData();
								Data.Position = Position;
								Data.URL = BannerElement.GetAttribute("URL");
								Data.Link = BannerElement.GetAttribute("Link");
								
								using (WWW Web = new WWW(Data.URL))
								{
									yield return Web;
									
									// Only banners whose image downloads are added, and Position
									// grows only then. So if the second of three images fails, the
									// list holds two entries named "0" and "1", which keeps names
									// aligned with list indices.
									if (string.IsNullOrEmpty(Web.error))
									{
										BannerXmlDataList.Add(Data);
										
										UIBaseItemEx Item = UIBaseItemEx.CreateUIItem<UIBaseItemEx>("UI/IxroLia/Event/NoticeBannerPopupItem", this, Grid.transform);
										
										Item.name = Data.Position.ToString();
										Item.SetChildButtonMessage(gameObject, "OnClickBanner");
										Item.SetChildTexture(string.Empty, Web.texture);
										
										AddItem("BANNERLIST", Item);
										
										Position++;
									}
								}
							}
						}
					}
				}
			}
			
			Grid.Reposition();
		}
	}

	/// <summary>
	/// Shows the downloaded notice text with its own one-day "do not show" toggle, stored in
	/// NoticeCloseSaveTime.
	/// </summary>
	public class UINoticePopup : UIDialog
	{
		public UIToggleGroup EnableToggleGroup { get; private set; }
		public bool EnableAutoClose { get; private set; }
		
		protected override void OnCreate()
		{
			base.OnCreate();
			
			SetChildLabel("View/Title",				string.Empty);
			SetChildLabel("ScrollView/Grid/Value",	string.Empty);
			
			SetChildButtonMessage("View/btn_Close", "OnClickClose");
			
			EnableToggleGroup = GetComponentInChildren<UIToggleGroup>();
			EnableToggleGroup.EventReceiver = gameObject;
			EnableToggleGroup.DeactivateToggle = true;
		}
		
		protected override void OnEnable()
		{
			base.OnEnable();
			
			if (Singleton<LocalDataManager>.Ins.SaveData.NoticeCloseSaveTime.IsNullOrEmpty() == true)
			{
				EnableToggleGroup.SelectToggle("Chk_Service");
			}
			
			StartCoroutine(DownloadData());
		}

		public override void OnBackKey()
		{
			ProcessClose();
		}
		
		private void OnClickToggle(UIToggle ActiveToggle)
		{
			EnableAutoClose = ActiveToggle.value;
		}
		
		private void OnClickClose()
		{
			if (EnableAutoClose == true)
			{
				DateTime LimitTime = DateTime.UtcNow.AddDays(1.0d);
				
				Singleton<LocalDataManager>.Ins.SaveData.NoticeCloseSaveTime.SetDateTime(LimitTime);
				Singleton<LocalDataManager>.Ins.Save();
			}

			ProcessClose();
		}
		
		/// <summary>
		/// In the notice state, the banner follows unless its close time is still in the future, in
		/// which case the lobby follows instead. Outside that state the banner always opens. The
		/// notice popup closes in both cases.
		/// </summary>
		private void ProcessClose()
		{
			if (CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_NOTICE)
			{
				if (Singleton<LocalDataManager>.Ins.SaveData.NoticeBannerCloseSaveTime.IsNullOrEmpty() == true)
				{
					CUIHomeManager.OpenNoticeBannerPopup();
				}
				else
				{
					DateTime LastBannerSaveTime = Singleton<LocalDataManager>.Ins.SaveData.NoticeBannerCloseSaveTime.ToDateTime();
					
					if (LastBannerSaveTime < DateTime.UtcNow)
					{
						Singleton<LocalDataManager>.Ins.SaveData.NoticeBannerCloseSaveTime.Clear();
						Singleton<LocalDataManager>.Ins.Save();
						
						CUIHomeManager.OpenNoticeBannerPopup();
					}
					else
					{
						CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_LOBBY;
					}
				}
			}
			else
			{
				CUIHomeManager.OpenNoticeBannerPopup();
			}
			
			CUIHomeManager.CloseNoticePopup();
		}
		
		/// <summary>
		/// Strips each tag with a non-greedy match, so "&lt;b&gt;Hi&lt;/b&gt;" becomes "Hi".
		/// </summary>
		public string ExcludeHTML(string Text)
		{
			return System.Text.RegularExpressions.Regex.Replace(Text, "<.*?>", string.Empty);
		}
		
		/// <summary>
		/// A failed download still fills the popup, with an error title and text instead of the
		/// notice.
		/// </summary>
		private IEnumerator DownloadData()
		{
			using (WWW NoticeWeb = new WWW(KGlobalData.ASSETBUNDLE_URL + "Notice.txt"))
			{
				yield return NoticeWeb;
				
				if (string.IsNullOrEmpty(NoticeWeb.error))
				{
					ProcessData("Notice", NoticeWeb.text);
				}
				else
				{
					ProcessData("Notice Read Error", "Not Found Notice Data.");
				}
			}
		}
		
		/// <summary>
		/// Sizes the content's collider to the label it covers. For example, a 400×300 label gives
		/// a centre of (200, -150) and a size of (400, 300), so the collider extends right and down
		/// from the label's origin.
		/// </summary>
		private void ProcessData(string Title, string Content)
		{
			SetChildLabel("View/Title"				, Title);

			UILabel Contents = SetChildLabel("ScrollView/Grid/Value" , Content);
			
			BoxCollider Collider = GetComponent<BoxCollider>("ScrollView/Grid/Value");
			Vector3 Center = Collider.center;
			Center.x = Contents.width / 2f;
			Center.y = -(Contents.height / 2f);
			Collider.center = Center;
			Vector3 Size = Collider.size;			
			Size.x = Contents.width;
			Size.y = Contents.height;
			Collider.size = Size;
		}
	}
}
