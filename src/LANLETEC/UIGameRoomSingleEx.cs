/*
 * Single-player room screen. Each enable fills the stage labels from the book tables and creates a
 * HUD viewport agency if none exists. It rebuilds the player model under the viewport's Player
 * node and starts a coroutine that loads the main pet and, if one is selected, a sub pet from
 * asset bundles. Old player and pet objects are destroyed first, so each enable replaces them
 * rather than adding more. Disabling destroys the agency, so the next enable makes a new one.
 * Buttons send start or leave requests, or switch the home state to inventory or skill tree.
 */
using ABI;
using CallbackDefs;
using Layer;
using P31;
using Shared;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace LANLETEC
{
	public class UIGameRoomSingleEx : UIGameRoomBase
	{
		UICharacter _playerUI;
		UIPet _petUI;
		UIPet SubPetUI;

		public IxroLiaHUDAgency ViewportAgency;

		protected override void OnEnable()
		{
			base.OnEnable();

			#region Get Data

			int scenarioTID = KGlobalData.Ins.SelectStageTID;
			RecBookDetailTable scenarioDetail = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecord(scenarioTID);
			RecBookContentsTable scenarioChapter = SingletonSD<BookContentsTable, int, RecBookContentsTable>.Ins.GetRecord(scenarioDetail.BookID);

			#endregion

			#region widget

			//부제
			UILabel SubScenarioName = transform.FindChild("View/Anchor_Left/Quest_Info/Top/SubScenarioName").GetComponent<UILabel>();
			SubScenarioName.text = scenarioChapter.SubName;

			// 스테이지 이름
			UILabel QuestTitle = transform.FindChild("View/Anchor_Left/Quest_Info/Top/QuestTitle").GetComponent<UILabel>();
			QuestTitle.text = scenarioDetail.SGoal;

			// 미션
			UILabel QuestDesc = transform.FindChild("View/Anchor_Left/Quest_Info/Top/QuestDesc").GetComponent<UILabel>();
			QuestDesc.text = scenarioDetail.Synopsis;

			var Viewport = transform.FindChild("ViewportCamera");
			int HEIGHT = GetComponentInParent<UIRoot>().activeHeight;
			// Converts screen pixels to UIRoot units: an active height of 720 on a 1440-pixel
			// screen gives 0.5, so a 2560-pixel-wide screen is 1280 units wide.
			float imageAspectRatio = (float)HEIGHT / (float)Screen.height;

			float imageWidth = Screen.width * imageAspectRatio;
			float imageHeight = HEIGHT;

			Transform TopLeftPos = GetComponentInChildren<UIViewport>().topLeft;
			Transform BottomRightPos = GetComponentInChildren<UIViewport>().bottomRight;

			// The viewport rectangle is measured in world space between its two corner transforms.
			float ViewportWidth = BottomRightPos.position.x - TopLeftPos.position.x;
			float ViewportHeight = TopLeftPos.position.y - BottomRightPos.position.y;

			// Fraction of the scaled screen that the viewport rectangle spans on each axis.
			float ViewportWidthRatio = ViewportWidth / imageWidth;
			float ViewportHeightRatio = ViewportHeight / imageHeight;

			Camera ViewportCamera = transform.Find("Camera").GetComponent<Camera>();

			if (ViewportAgency == null)
			{
				// Built from the "Camera" child and the viewport corners; it lives until OnDisable
				// destroys it.
				ViewportAgency = IxroLiaHUDAgency.CreateHomeHUDAgency(ViewportCamera, TopLeftPos, BottomRightPos, new Vector3(2000, 0, 0), 2);
			}

			if (_playerUI != null)
			{
				GameObject.Destroy(_playerUI.gameObject);
				_playerUI = null;
			}

			_playerUI = CUIHomeManager.Ins.CreateUICharacterEx(KGlobalData.Ins.MyUserData.MyCharInfo, ViewportAgency);
			// The HUD camera comes from the ViewportCamera node, not the "Camera" child given to
			// the agency.
			_playerUI.HomeHUD.CameraOfGame = Viewport.GetComponent<Camera>();
			_playerUI.tag = "Player";

			// Zeroed local position, unit scale and identity rotation put the model exactly on the
			// Player marker.
			_playerUI.transform.parent = Viewport.FindChild("Player");
			_playerUI.transform.localPosition = Vector3.zero;
			_playerUI.transform.localScale = Vector3.one;
			_playerUI.transform.localRotation = Quaternion.identity;

			if (_petUI != null)
			{
				GameObject.Destroy(_petUI.gameObject);
				_petUI = null;
			}
			if (SubPetUI != null)
			{
				GameObject.Destroy(SubPetUI.gameObject);
				SubPetUI = null;
			}

			// Pets load asynchronously, so they can appear a few frames after the player.
			StartCoroutine(PetLoadAsync(Viewport));

			#endregion
		}
		/// <summary>
		/// Destroys and forgets the agency, so OnEnable's null check creates a fresh one next time.
		/// </summary>
		protected void OnDisable()
		{
			if (ViewportAgency != null)
			{
				GameObject.Destroy(ViewportAgency.gameObject);
				ViewportAgency = null;
			}
		}
		IEnumerator PetLoadAsync(Transform viewportCamera)
		{
			// The main pet record is used without a null check; only the sub pet is checked.
			DbPetData dbPetData = KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.MAIN);
			RecPetTable recPetTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(dbPetData.PetTID);

			// Waits for the bundle before instantiating, then unloads that bundle right after the
			// pet is created.
			yield return StartCoroutine(AssetBundleMgr.LoadPet(recPetTable.PrefabFolder));

			_petUI = CUIHomeManager.Ins.CreateUIPetEx(recPetTable, dbPetData.Level, ViewportAgency);
			_petUI.HomeHUD.CameraOfGame = viewportCamera.GetComponent<Camera>();
			_petUI.tag = "Pet";

			_petUI.transform.parent = viewportCamera.FindChild("Pet");
			_petUI.transform.localPosition = Vector3.zero;
			_petUI.transform.localScale = Vector3.one;
			_petUI.transform.localRotation = Quaternion.identity;

			// 강제 호출
			AssetBundleMgr.UnloadPetAssetBundle(recPetTable.PrefabFolder);

			// The sub pet path is skipped entirely when no sub pet is selected.
			DbPetData dbSubPetData = KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.SUB);

			if (dbSubPetData != null)
			{
				RecPetTable recSubPetTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(dbSubPetData.PetTID);
				yield return StartCoroutine(AssetBundleMgr.LoadPet(recSubPetTable.PrefabFolder));

				SubPetUI = CUIHomeManager.Ins.CreateUIPetEx(recSubPetTable, dbSubPetData.Level, ViewportAgency);
				SubPetUI.HomeHUD.CameraOfGame = viewportCamera.GetComponent<Camera>();
				SubPetUI.tag = "Pet";

				SubPetUI.transform.parent = viewportCamera.FindChild("SubPet");
				SubPetUI.transform.localPosition = Vector3.zero;
				SubPetUI.transform.localScale = Vector3.one;
				SubPetUI.transform.localRotation = Quaternion.identity;

				// 강제 호출
				AssetBundleMgr.UnloadPetAssetBundle(recSubPetTable.PrefabFolder);
			}

			yield return null;
		}

		#region trigger
		protected void OnClickClose()
		{
			Net.TemplateServerEvent<Net.BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy
				.LeaveStoryBookReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, (int)KGlobalData.Ins.groupID);
		}
		public override void OnBackKey()
		{
			OnClickClose();
		}
		protected void OnClickStart()
		{
			// Unlike the multi room, start is requested at once with no countdown.
			Net.TemplateServerEvent<Net.BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy
				.StartStoryBookReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, (int)KGlobalData.Ins.groupID);
		}
		protected void OnClickInventory()
		{
			CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_ITEMINVEN;
		}
		protected void OnClickSkill()
		{
			CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_SKILLTREE;
		}
		#endregion

		#region response
		public void Response_StartStoryBook(int roomID)
		{
		}
		#endregion
	}
}
