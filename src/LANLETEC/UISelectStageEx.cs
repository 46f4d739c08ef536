/*
 * Drives the stage-select book screen: it builds one bookmark tab per page, and each page change
 * runs in two phases. SetPage clears the old chapter buttons, boss previews and focus arrow, then
 * starts a coroutine that plays effects, waits for them to finish and tweens the world map to the
 * page's coordinates. When that tween ends, OnPageMoveFinished builds the chapter buttons, boss
 * previews and focus arrow for the page stored in mPageNo. pages, currentPagePosition and the
 * BookMark item list share one index order. A chapter click or GoPageAndShowPopup opens the stage
 * popup through CreatePopup.
 */
using ABI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace LANLETEC
{
	public class UISelectStageEx : UIBaseRootEx
	{
		/// <summary>
		/// Shadow prefab loaded once in OnCreate and instantiated under every boss preview model.
		/// </summary>
		private Object mLoadedShadowAsset = null;
		/// <summary>
		/// Running boss preview coroutines keyed by book contents table ID. An entry blocks a
		/// second load for the same chapter until AttachBossPreview finishes and removes it, and
		/// DetachBossPreviewAll stops and clears them all.
		/// </summary>
		private Dictionary<int, IEnumerator> mBossPreviewRoutineList;

		private UILabel mRewardPointLabel;

		private Transform mWorldmap;
		private TweenPosition mTweenPosition;
		/// <summary>
		/// Page whose chapter buttons OnPageMoveFinished builds. It is set only when the
		/// page-change coroutine starts the tween, so it matches the tween that ends.
		/// </summary>
		private byte mPageNo;
		/// <summary>
		/// Effect prefab spawned at each chapter button position, both when the buttons appear and
		/// where they were when they are removed.
		/// </summary>
		private Object mLoadedAsset = null;

		/// <summary>
		/// Local positions of the chapter buttons removed by the last SetPage, kept so the
		/// coroutine can spawn effects where they stood.
		/// </summary>
		private List<Vector3> mButtonPositionList;
		/// <summary>
		/// Page-change coroutine in progress. SetPage stops it before starting a new one, so only
		/// the latest requested page gets tweened.
		/// </summary>
		private IEnumerator mDestroyCurrentPageButtonItem;

		/// <summary>
		/// Book detail table ID to point at with the arrow after the next page build. 0 means none,
		/// and it is reset to 0 once the arrow is shown.
		/// </summary>
		private int mFocusedBookDetailTableID = 0;
		private Object mFocusedArrawResObj = null;
		private GameObject mFocusedBookDetailTableArraw = null;

		public List<byte> pages
		{
			get;
			private set;
		}

		/// <summary>
		/// Page number at currentPagePosition; the list indexer throws if pages is empty or the
		/// position is out of range.
		/// </summary>
		public byte currentPage
		{
			get
			{
				return this.pages[this.currentPagePosition];
			}
		}

		public int currentPagePosition
		{
			get;
			private set;
		}

		protected override void OnCreate()
		{
			base.OnCreate();
            
			mLoadedShadowAsset = AssetBundleMgr.LoadBundle("Etc/Shadow/Shadow_StageSelect");

			SetChildButtonMessage("View/Anchor_Left/Back_Btn", "OnClickCancel", string.Empty, UIPlaySound.Trigger.OnClick);
			SetChildButtonMessage("View/Anchor_Right/Toggle_Single", "OnClickSelectSingle", string.Empty, UIPlaySound.Trigger.OnClick);
			SetChildButtonMessage("View/Anchor_Right/Toggle_Multi", "OnClickSelectMulti", string.Empty, UIPlaySound.Trigger.OnClick);

			mBossPreviewRoutineList = new Dictionary<int, IEnumerator>();

			SetChildButtonMessage("View/Anchor_Left/Prev_Btn", "OnClickPagePrev");
			SetChildButtonMessage("View/Anchor_Right/Next_Btn", "OnClickPageNext");

			SetChildButtonMessage("View/Anchor_Right/RewardBtn", "OnClickReward");
			mRewardPointLabel = transform.Find("View/Anchor_Right/RewardPoint/Label").GetComponent<UILabel>();

			// The world map tween starts disabled and reports completion to OnPageMoveFinished on
			// this object, which is how the second phase of a page change begins.
			mWorldmap = transform.Find("View/Anchor_Center/Book/BGContainer/Worldmap");
			mTweenPosition = mWorldmap.GetComponent<TweenPosition>();
			mTweenPosition.enabled = false;
			mTweenPosition.eventReceiver = this.gameObject;
			mTweenPosition.callWhenFinished = "OnPageMoveFinished";

			this.mLoadedAsset = AssetBundleMgr.LoadBundle("UI/IxroLia/SelectStage/EquipFX");
			mButtonPositionList = new List<Vector3>();

			mFocusedArrawResObj = AssetBundleMgr.LoadBundle("UI/IxroLia/Tutorial/TutorialArrow_3");
		}
		/// <summary>
		/// Runs on each activation, so it resets the focus arrow, rereads stamina and pages, and
		/// rebuilds the bookmark strip from scratch.
		/// </summary>
		protected override void OnEnable()
		{
			base.OnEnable();

			mFocusedBookDetailTableID = 0;
			HideFocusArraw();

			UIStageSelectUpper.Ins.HidePlayer();
			int stamina = KGlobalData.Ins.MyUserData.MyWallet.Stamina;
            // Stamina is shown against a fixed maximum of 30.
            SetChildLabel("View/Anchor_Left/Staminn/Label", string.Format("{0}/{1}", stamina, 30));
            pages = SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.GetPages();

			// With no stage stored, opens on the page holding the farthest unlocked book detail;
			// otherwise on the page of the stored stage.
			if( KGlobalData.Ins.SelectStageTID == 0 )
			{
				int tid = KGlobalData.Ins.BookUnlockCondition.FarthestBookDetailTableID();
				currentPagePosition = SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.BookDetalTableRecordToPagePosition( tid, pages ); 
			}
			else
			{
				currentPagePosition = SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.BookDetalTableRecordToPagePosition( KGlobalData.Ins.SelectStageTID, pages ); 
			}

			// Old bookmarks are destroyed first so that reactivation does not stack a second
			// strip, since SetPage indexes this list by page position.
			DestroyItems("BookMark", true);

			Transform root = base.transform.FindChild("View/Anchor_Center/BookMark");
			Vector3 position = Vector3.zero;
			float gap = 50f;
            int count = pages.Count;
			// Centers the strip on x = 0: with 4 pages the start is -(50*4)/2 + 25 = -75, giving
			// tabs at -75, -25, 25 and 75.
			position.x = (-(gap * count) * 0.5f + gap * 0.5f);

			for( int i=0; i<count; ++i )
			{
				UIStageSelectPageMark button = UIBaseItemEx.CreateUIItem<UIStageSelectPageMark>("UI/IxroLia/SelectStage/StageSelect_BookMark", this, root);
				button.transform.localPosition = position;
				button.page = pages[i];

				AddItem("BookMark", button);

				position.x += gap;
			}

			// Must come after the bookmarks are built, because SetPage reads items["BookMark"][i]
			// for each page.
			SetPage(currentPage);
			SelectGameMode( KGlobalData.Ins.lastSelectMagicbookMode );

			UpdateRewardPoint();
		}

		protected void OnDisable()
		{
			mFocusedBookDetailTableID = 0;
			HideFocusArraw();

			UIStageSelectUpper.Ins.HidePlayer();
		}

		public void GoPage(int bookDetailTID)
		{
			GoPageAndShowPopup(bookDetailTID, false, false);
		}

		/// <summary>
		/// Jumps to the page holding bookDetailTID, stores the mode and remembers the ID so the
		/// arrow marks the matching chapter once the buttons are built. With showPopup set, the
		/// popup opens right away, before the page tween ends.
		/// </summary>
		public void GoPageAndShowPopup(int bookDetailTID, bool isMulti, bool showPopup)
		{
			currentPagePosition = SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.BookDetalTableRecordToPagePosition( bookDetailTID, pages ); 

			// 1 is multi and 0 is single; SelectGameMode below applies the toggles and the net
			// mode from this value.
			KGlobalData.Ins.lastSelectMagicbookMode = (isMulti ? 1 : 0);
			Debug.Log("UISelectStageEx.GoPageAndShowPopup");
			mFocusedBookDetailTableID = bookDetailTID;
			SetPage(currentPage);
			SelectGameMode( KGlobalData.Ins.lastSelectMagicbookMode );

			if( showPopup )
				CreatePopup(bookDetailTID);
		}

		public void UpdateRewardPoint()
		{
			HideFocusArraw();

			// Empties the shared builder before formatting, so the label shows only the current
			// balance over the fixed 999.
			stringBuilder.Remove(0, stringBuilder.Length);
			stringBuilder.AppendFormat("{0}/999", KGlobalData.Ins.MyUserData.MyWallet.RewardPoint);
			mRewardPointLabel.text = stringBuilder.ToString();
		}

		protected void OnClickClose()
		{
			HideFocusArraw();

			CUIHomeManager.Ins.DiscoonectBattleServer(true);
		}

		protected void OnClickSelectStage( GameObject selectedObject )
		{
			// Chapter buttons are named after their book contents TID in OnPageMoveFinished, so
			// the name parses back to that ID. A non-numeric name throws FormatException.
			int bookContentsTableTID = Convert.ToInt32( selectedObject.name ) ;
			RecBookContentsTable rec = SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.GetRecord( bookContentsTableTID );
			CreatePopup(bookContentsTableTID);
		}

		/// <summary>
		/// Opens the stage popup for a chapter unless none of its book details is available. For
		/// example, with 3 details and only 1 available, count is 1 and the popup opens; with 0
		/// available it shows the unlock error instead.
		/// </summary>
		protected void CreatePopup(int bookContentsTID)
		{
			int count = 0;
			List<RecBookDetailTable> list = SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.GetBookDetailTableList(bookContentsTID);
			for( int i=0; i<list.Count; ++i )
			{
				if( KGlobalData.Ins.BookUnlockCondition.IsAvailable( list[i].TID ) )
					++count;
			}

			if( count == 0 ) {
				KMessageBoxUI.ins.Show(Singleton<KLangManager>.Ins.GetData(
                    "Client_UI_UISelectStageEx_MsgBox_UnlockError"));
				return;
			}

			// 스테이지 선택 후, Disconnect시에 Player가 사라지는 문제 처리
			bool showStagePlayer = false;
			// The player marker is hidden while the popup is open, and the popup is told whether
			// it was shown so it can be restored.
			if( UIStageSelectUpper.Ins.IsShowPlayer() )
			{
				showStagePlayer = true;
				UIStageSelectUpper.Ins.HidePlayer();
			}
			
			Object obj = AssetBundleMgr.LoadBundle("UI/IxroLia/SelectStage/StageSelect_Popup2");
			GameObject newObj = (GameObject)Instantiate(obj, new Vector3(-5, 0, 0), Quaternion.identity);
			UIStageSelectPopup popup = newObj.GetComponent<UIStageSelectPopup>();
			popup.bookContentsTableTID = bookContentsTID;
			popup.name = obj.name;
			popup.StageSelectUI = this;
			popup.ShowStagePlayer = showStagePlayer;
		}

		protected void OnClickCancel()
		{
			OnClickClose();
		}

		public override void OnBackKey()
		{
			OnClickClose();
		}

		/// <summary>
		/// Looks up the tab's page in pages to update currentPagePosition. If it is not found, the
		/// position stays as it was while SetPage still uses the tab's page.
		/// </summary>
		protected void OnClickPageMark( GameObject clickedObject )
		{
			UIStageSelectPageMark pageMark = clickedObject.GetComponent<UIStageSelectPageMark>();
            for (int i = 0; i < pages.Count; i++)
            {
                if (pages[i] == pageMark.page)
                {
                    currentPagePosition = i;
                    break;
                }
            }
			SetPage( pageMark.page );
		}

		protected void OnClickPagePrev()
		{
			// Clamped at the first and last page. At an end it still calls SetPage, which rebuilds
			// the same page.
			if( currentPagePosition > 0 )
			    currentPagePosition--;
			SetPage( currentPage );
		}

		protected void OnClickPageNext()
		{
			if( currentPagePosition < pages.Count - 1 )
			    currentPagePosition++;
			SetPage( currentPage );
		}

		protected void OnClickReward()
		{
			HideFocusArraw();
		}

		protected void OnClickSelectSingle()
		{
			SelectGameMode(0);
		}

		protected void OnClickSelectMulti()
		{
			SelectGameMode(1);
		}

		/// <summary>
		/// Only 0 (single) and 1 (multi) are handled; any other value changes nothing.
		/// </summary>
		protected void SelectGameMode(int selectID)
		{
			switch(selectID)
			{
			case 0:
				SetChildToggleCheck("View/Anchor_Right/Toggle_Single", true);
				SetChildToggleCheck("View/Anchor_Right/Toggle_Multi", false);
				KGlobalData.Ins.gameNetMode = GAMENETMODE.MODE_SINGLE;
				KGlobalData.Ins.lastSelectMagicbookMode = 0;
				break;
			case 1:
				SetChildToggleCheck("View/Anchor_Right/Toggle_Single", false);
				SetChildToggleCheck("View/Anchor_Right/Toggle_Multi", true);
				KGlobalData.Ins.gameNetMode = GAMENETMODE.MODE_MULTI;
				KGlobalData.Ins.lastSelectMagicbookMode = 1;
				break;
			}
		}

		/// <summary>
		/// Destroys every preview object under the viewport camera and stops the preview coroutines
		/// still loading, so none of them can attach a model after the page changes.
		/// </summary>
		public void DetachBossPreviewAll()
		{
			Transform camera = this.transform.Find("ViewportCamera");
			
			foreach( Transform child in camera )
			{
				Destroy(child.gameObject);
			}

			foreach (var item in mBossPreviewRoutineList)
			{
				if (item.Value != null)
					base.StopCoroutine(item.Value);
			}

			mBossPreviewRoutineList.Clear();
		}

		/// <summary>
		/// Loads the monster bundle named by the first segment of prefabPath (for a path "A/B" the
		/// bundle is "A"), then builds a 3D model of the boss over the chapter button.
		/// </summary>
		public IEnumerator AttachBossPreview(int BookContentsTableID, string prefabPath, Transform target, float scale)
		{
			if (string.IsNullOrEmpty(prefabPath))
				yield break;

			string[] BossPrefabSplit = prefabPath.Split(new Char[] { '/' });

			yield return base.StartCoroutine(AssetBundleMgr.LoadMonsters(new List<string>() { BossPrefabSplit[0] }));

			Object resObj = KSingleton<KEnemyResourceLoader>.ins.LoadAsset(prefabPath);

			if (resObj != null)
			{
				Camera TargetCamera = base.transform.Find("Camera").GetComponent<Camera>();
				Camera ThisCamera = base.transform.Find("ViewportCamera").GetComponent<Camera>();

				// Converts the target's position to viewport coordinates of the UI camera and back
				// to world coordinates of the viewport camera, so the model appears at the same
				// screen spot as the button image.
				Vector3 Temp = TargetCamera.WorldToViewportPoint(target.position);
				Vector3 NewPos = ThisCamera.ViewportToWorldPoint(Temp);

				GameObject bossObj = (GameObject)Instantiate(resObj);
				bossObj.transform.parent = ThisCamera.transform;
				bossObj.transform.position = NewPos;
				bossObj.transform.localScale = new Vector3(scale, scale, scale);
				bossObj.transform.localEulerAngles = new Vector3(0, 180, 0);
				// Turned 180 degrees around Y, then moved 1000 units along the viewport camera's
				// local z axis.
				bossObj.transform.localPosition += new Vector3(0, 0, 1000);

				GameObject shadowObj = (GameObject)Instantiate(mLoadedShadowAsset);
				shadowObj.transform.parent = bossObj.transform;
				shadowObj.transform.localPosition = Vector3.zero;
				shadowObj.transform.localEulerAngles = new Vector3(15, 0, 0);
				shadowObj.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);

                // 보스 아웃라인이 핑크로 표시되서 두껍게 보이므로 아웃라인을 제거
                Renderer[] renderers = bossObj.GetComponentsInChildren<Renderer>();
                foreach (var renderer in renderers)
                {
                    foreach (var material in renderer.materials)
                    {
                        if (material.HasProperty("_Outline"))
                        {
                            material.SetFloat("_Outline", 0);
                        }
                    }
                }

                // Removes its own entry so a later page build can start a new preview. If the
                // asset fails to load, the entry stays until DetachBossPreviewAll clears it.
                if (mBossPreviewRoutineList.ContainsKey(BookContentsTableID))
				{
					mBossPreviewRoutineList.Remove(BookContentsTableID);
				}
			}
		}

		/// <summary>
		/// First phase of a page change. Note that tabs, previews and old buttons are cleared here
		/// at once, while the new buttons only appear after the tween finishes.
		/// </summary>
		public void SetPage( byte pageNo ) 
		{
            UIStageSelectUpper.Ins.HidePlayer(); // 서재 애니메이션이 시작되고 이 메소드가 끝나기 전에 플레이어가 Show됨

			HideFocusArraw();

			// Relies on the BookMark items being in the same order as pages, as OnEnable creates
			// them.
			for( int i=0; i<pages.Count; ++i )
			{
				UIStageSelectPageMark mark = (UIStageSelectPageMark)items["BookMark"][i];
				
				if( pages[i] == pageNo )
				{
					mark.GetComponent<UIToggle>().value = true;
				}
				else 
				{
					mark.GetComponent<UIToggle>().value = false;
				}

			}

			

			DetachBossPreviewAll();

			// Old button positions are captured before the buttons are destroyed, for the effects
			// the coroutine spawns.
			mButtonPositionList.Clear();
			
			if( items.ContainsKey("Chapter") )
			{
				List<UIBaseItemEx> ChapterItemList = items["Chapter"];
				for (int i = 0; i < ChapterItemList.Count; ++i)
				{
					mButtonPositionList.Add(ChapterItemList[i].transform.localPosition);
				}

				DestroyItems("Chapter", true);
			}

			// Stops a page change still waiting or tweening, so a quick second click replaces it
			// instead of running two.
			if (mDestroyCurrentPageButtonItem != null)
			{
				StopCoroutine(mDestroyCurrentPageButtonItem);
				mDestroyCurrentPageButtonItem = null;
			}

			mDestroyCurrentPageButtonItem = DestroyCurrentPageButtonItem(pageNo);

			if (mDestroyCurrentPageButtonItem != null)
				StartCoroutine(mDestroyCurrentPageButtonItem);
		}

		/// <summary>
		/// Destroys the current road layout, spawns effects at the old button positions and updates
		/// the Prev/Next buttons. It then waits for the effects to clear before tweening the world
		/// map to the page's position.
		/// </summary>
		protected IEnumerator DestroyCurrentPageButtonItem(byte pageNo)
		{
			Transform roadContainerTransform = transform.Find("View/Anchor_Center/Book/RoadContainer/");

			for (int i = 0; i < roadContainerTransform.childCount; ++i)
			{
				Transform t = roadContainerTransform.GetChild(i);
				GameObject.Destroy(t.gameObject);
			}

			Transform fxContainer = transform.Find("View/Anchor_Center/Book/FXContainer/");

			if (items.ContainsKey("Chapter"))
			{
				List<UIBaseItemEx> ItemList = items["Chapter"];

				for (int i = 0; i < mButtonPositionList.Count; ++i)
				{
					GameObject fxObj = (GameObject)Instantiate(mLoadedAsset);
					fxObj.transform.parent = fxContainer.transform;
					fxObj.transform.localPosition = mButtonPositionList[i];
					fxObj.transform.localScale = Vector3.one;
					fxObj.transform.localEulerAngles = Vector3.zero;
				}
			}

			// Prev is disabled on the first page and Next on the last.
			SetChildImageButtonEnable("View/Anchor_Left/Prev_Btn", (currentPagePosition > 0));
			SetChildImageButtonEnable("View/Anchor_Right/Next_Btn", (currentPagePosition < pages.Count - 1));

			// Waits until every effect object under the container is gone, including those spawned
			// at the new buttons by the previous OnPageMoveFinished; the tween starts only after
			// that.
			while (fxContainer.transform.childCount > 0)
			{
				yield return null;
			}

			RecBookWorldmapTable record = SingletonSD<BookWorldmapTable, int, RecBookWorldmapTable>.Ins.GetRecord(pageNo);

			mTweenPosition.from = mWorldmap.transform.localPosition;
			mTweenPosition.to = new Vector3( record.worldX, record.worldY, mWorldmap.transform.localPosition.z );
			mTweenPosition.ResetToBeginning();
			mTweenPosition.enabled = true;
			// Moves at 500 units per second: from (0,0) to (600,800) the distance is 1000, so the
			// tween lasts 2 seconds.
			mTweenPosition.duration = UnityEngine.Vector3.Distance(mTweenPosition.to, mTweenPosition.from) / 500.0f;
			mPageNo = pageNo;
		}

		/// <summary>
		/// Second phase of a page change, called when the world map tween ends; it builds
		/// everything for mPageNo.
		/// </summary>
		protected void OnPageMoveFinished(TweenPosition tweenPosition)
		{
            Debug.Log("이동완료! : " + mPageNo);
			List<RecBookContentsTable> records = SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.GetPage(mPageNo);

			Transform modelParent = transform.FindChild("View/Anchor_Center/Book/Container/");

			RecBookWorldmapTable worldMap = SingletonSD<BookWorldmapTable, int, RecBookWorldmapTable>.Ins.GetRecord(mPageNo);
			SetChildLabel("View/Anchor_Center/Book/PageName", worldMap.Name);

			Transform roadContainerTransform = transform.Find("View/Anchor_Center/Book/RoadContainer/");
			// The road layout is loaded per page into RoadContainer, which the next page change
			// empties.
			KWorldmapRoadData roadData =  KWorldmapRoadMapper.LoadFile(worldMap.WorldmapRoadData);
			KWorldmapRoadMapper.Instantiate(roadContainerTransform, roadData);

			int farthestBookContentsTableID = KGlobalData.Ins.BookUnlockCondition.FarthestBookContentsTableID();

			Transform fxContainer = transform.Find("View/Anchor_Center/Book/FXContainer/");

			for (int i = 0; i < records.Count; ++i)
			{
				string name = string.Format("{0}", records[i].TID);

				
				UIBaseItemEx mainMenu = UIBaseItemEx.CreateUIItem<UIBaseItemEx>("UI/IxroLia/SelectStage/StageSelect_BookBtn", this, modelParent);
				mainMenu.name = name;

				// Tutorial buttons are hidden and skipped, so they get no position, click handler,
				// effect or Chapter entry.
				if (KTutorialManager.Ins.IsTutorialButton(name))
				{
					mainMenu.gameObject.SetActive(false);
					continue;
				}

				mainMenu.transform.localPosition = new Vector3(records[i].BtnX, records[i].BtnY, 0);
				

				// 챕터 버튼 클릭 시 스테이지 목록 보이기
				SetChildButtonMessage(string.Format("View/Anchor_Center/Book/Container/{0}", name), "OnClickSelectStage", string.Empty, UIPlaySound.Trigger.OnClick);

				// 작은 주인공 이동
				if (farthestBookContentsTableID == records[i].TID)
				{
					UIStageSelectUpper.Ins.SetShowPlayer(mainMenu.transform);
				}

				byte level = KGlobalData.Ins.BookUnlockCondition.GetClearLevel(records[i].TID);
				RecBookDetailTable lastClearLevelTable = KGlobalData.Ins.BookUnlockCondition.GetClearLevelTable(records[i].TID);

				// The lock overlay is transparent when any of the chapter's details is available
				// and opaque otherwise.
				if (IsInUnlockLevel(records[i].TID)) 
				{
					mainMenu.SetChildSpriteColor("Img_Unlock", new Color(0, 0, 0, 0));
				}
				else
				{
					mainMenu.SetChildSpriteColor("Img_Unlock", new Color(1, 1, 1, 1));
				}

				string buttonBackName;

				// Never cleared, or cleared with no clear record, gives the mono background. Level
				// 1 gives normal; a higher level gives legend, or boss for chapters with a boss
				// prefab.
				if (level == 0 || lastClearLevelTable == null )
				{
					mainMenu.SetChildSpriteSize("Img", records[i].SizeX, records[i].SizeY);

					if (string.IsNullOrEmpty(records[i].BossPrefab))
					{
						mainMenu.SetChildSpriteName("Img", records[i].Img);
					}
					else
					{
						mainMenu.SetChildSpriteName("Img", string.Empty);

						// The key check keeps a chapter from starting a second preview load while
						// one is still running.
						if (!mBossPreviewRoutineList.ContainsKey(records[i].TID))
						{
							IEnumerator routine = AttachBossPreview(records[i].TID, records[i].BossPrefab, mainMenu.transform.FindChild("Img"), records[i].bossSize);
							mBossPreviewRoutineList.Add(records[i].TID, routine);

							StartCoroutine(routine);
						}
					}

					buttonBackName = "Btn_base_mono_default";
				}
				else
				{
					mainMenu.SetChildSpriteSize("Img", records[i].SizeX, records[i].SizeY);

					if (string.IsNullOrEmpty(records[i].BossPrefab))
					{
						if (level == 1)
						{
							mainMenu.SetChildSpriteName("Img", records[i].Img_color);
							buttonBackName = "Btn_base_normal_default";
						}
						else
						{
							mainMenu.SetChildSpriteName("Img", records[i].Img_legend);
							buttonBackName = "Btn_base_legend_default";
						}
					}
					else
					{
						mainMenu.SetChildSpriteName("Img", string.Empty);

						if (!mBossPreviewRoutineList.ContainsKey(records[i].TID))
						{
							IEnumerator routine = AttachBossPreview(records[i].TID, records[i].BossPrefab, mainMenu.transform.FindChild("Img"), records[i].bossSize);
							mBossPreviewRoutineList.Add(records[i].TID, routine);

							StartCoroutine(routine);
						}

						if (level == 1)
							buttonBackName = "Btn_base_normal_default";
						else
							buttonBackName = "Btn_base_boss_default";
					}
				}

				SetChildImageButtonName(string.Format("View/Anchor_Center/Book/Container/{0}", name), buttonBackName, buttonBackName, "Btn_base_mono_click");

				mainMenu.SetChildLabel("SubNameBg/Label", records[i].Name);
				GameObject fxObj = (GameObject)Instantiate(mLoadedAsset);
				fxObj.transform.parent = fxContainer.transform;
				fxObj.transform.localPosition = mainMenu.transform.localPosition;
				fxObj.transform.localScale = Vector3.one;
				fxObj.transform.localEulerAngles = Vector3.zero;

				// Points the arrow at the chapter containing the focused book detail. Resetting
				// the ID to 0 means only the first match is marked and later rebuilds show no
				// arrow.
				if (mFocusedBookDetailTableID != 0)
				{
					RecBookDetailTable rec = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecord(mFocusedBookDetailTableID);
					if (rec != null)
					{
						if (records[i].TID == rec.BookID)
						{
							ShowFocusArraw(mainMenu.transform);
							mFocusedBookDetailTableID = 0;
						}
					}
				}

				// The Chapter list is what the next SetPage reads positions from and destroys.
				AddItem("Chapter", mainMenu);

			}
		}

		/// <summary>
		/// Creates the arrow only if none exists, so a second call while one is shown does nothing.
		/// </summary>
		private void ShowFocusArraw(Transform Target)
		{
			if (mFocusedBookDetailTableArraw == null)
			{
				mFocusedBookDetailTableArraw = (GameObject)Instantiate(mFocusedArrawResObj);
				mFocusedBookDetailTableArraw.transform.localScale = Vector3.one;
				mFocusedBookDetailTableArraw.transform.localEulerAngles = Vector3.zero;

				Camera ThisCamera = KSystemUI.ins.GetComponentInChildren<Camera>();
				Camera TargetCamera = Target.GetComponentInParent<Camera>();
				// When the target has no Camera above it, falls back to the UICamera under its
				// UIRoot.
				if (TargetCamera == null)
				{
					UIRoot uiRoot = Target.GetComponentInParent<UIRoot>();
					UICamera uiCamera = uiRoot.GetComponentInChildren<UICamera>();
					TargetCamera = uiCamera.camera;
				}
				// Maps the target's screen spot from its own camera into the system UI camera, so
				// the arrow lands over the button in a different UI tree.
				Vector3 Temp = TargetCamera.WorldToViewportPoint(Target.position);
				Vector3 NewPos = ThisCamera.ViewportToWorldPoint(Temp);

				mFocusedBookDetailTableArraw.transform.parent = KSystemUI.ins.tutorialView.transform;
				mFocusedBookDetailTableArraw.transform.position = NewPos;
				mFocusedBookDetailTableArraw.transform.localScale = Vector3.one;
				// Offset from the button in the tutorial view's local space.
				mFocusedBookDetailTableArraw.transform.localPosition += new Vector3(-55, 65, 0);
			}
		}

		/// <summary>
		/// Clearing the field lets the next ShowFocusArraw create a fresh arrow; it is called at
		/// most entry points so the arrow does not outlive the page it marked.
		/// </summary>
		private void HideFocusArraw()
		{
			if (mFocusedBookDetailTableArraw != null)
			{
				Destroy(mFocusedBookDetailTableArraw);
				mFocusedBookDetailTableArraw = null;
			}
		}

		/// <summary>
		/// True if any book detail of the chapter is available. With 3 details where only the third
		/// is available it returns true; an empty list returns false.
		/// </summary>
		public static bool IsInUnlockLevel(int BookContentsTableID)
		{
			List<RecBookDetailTable> temp = SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.GetBookDetailTableList(BookContentsTableID);
			for( int j=0; j<temp.Count; ++j )
				if (KGlobalData.Ins.BookUnlockCondition.IsAvailable( temp[j].TID ))
					return true;

			return false;
		}
	}
}
