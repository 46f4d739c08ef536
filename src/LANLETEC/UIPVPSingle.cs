/*
 * A one-on-one PvP waiting room that shows both contestants as they join and starts the battle
 * when the server says so. Response_NotifyBattleMemberInfo maps each member's team (1 blue, 2 red,
 * others skipped) to a side. For that side it builds a 3D character, starts an asynchronous pet
 * load and fills the profile panel, then slides the panel in once. OnEnable clears the join/slide
 * flags, destroys the avatars and parks both panels off-screen. OnDisable unloads every pet bundle
 * recorded in deletePetList and destroys the HUD agencies that SetPlayerAvatar creates lazily. The
 * back button only sends a leave request; the screen changes when Response_NotifyMemberLeave
 * reports the local character.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Nettention.Proud;

namespace LANLETEC
{
	public class UIPVPSingle : UIBaseRootEx
	{
		public UICharacter bluePlayerUI { get; private set; } 
		/// <summary>
		/// Assigned only when BluePetLoadAsync finishes, so it can stay null for several frames
		/// after bluePlayerUI exists.
		/// </summary>
		public UIPet bluePetUI { get; private set; } 

		public UICharacter redPlayerUI { get; private set; } 
		public UIPet redPetUI { get; private set; }

		public bool isFirstConnect { get; private set; }

		/// <summary>
		/// A join flag becomes true when a member of that team appears in a member notice; it and
		/// the matching move flag are cleared only by OnEnable.
		/// </summary>
		public bool isJoinBlue { get; private set; }
		public bool isJoinRed { get; private set; }

		/// <summary>
		/// Marks that the side's slide-in coroutine has been started, so later member notices
		/// refresh the avatar and profile without animating the panel again.
		/// </summary>
		public bool isMoveBlue { get; private set; }
		public bool isMoveRed { get; private set; }

		/// <summary>
		/// Resolved in ResetBluePosition and ResetRedPosition, which OnEnable calls, so
		/// DoConnectPlayer can rely on them being set.
		/// </summary>
		public Transform teamBlueTransform { get; private set; }
		public Transform teamRedTransform { get; private set; }

		/// <summary>
		/// Each agency is created the first time its side gets an avatar, reused by later notices,
		/// and destroyed in OnDisable.
		/// </summary>
		private IxroLiaHUDAgency			LeftViewportAgency;
		private IxroLiaHUDAgency			RightViewportAgency;

		/// <summary>
		/// Prefab folders of pet bundles loaded by this screen; it prevents loading a folder twice
		/// and tells OnDisable what to unload.
		/// </summary>
		private List<string> deletePetList = new List<string> ();

		/// <summary>
		/// Handles to in-flight pet loads, so a newer notice for the same side can stop a stale
		/// load before it creates a second pet.
		/// </summary>
		private Coroutine bluePetLoadRoutine;
		private Coroutine redPetLoadRoutine;

		public UIPVPSingle() { }

		protected override void OnCreate()
		{
			base.OnCreate();
			SetChildButtonMessage("View/Anchor_Right/Back_Btn", "OnClickBack");
			SetChildEnable("View/Anchor_Right/Back_Btn", true);
		}

		protected override void OnEnable()
		{
			base.OnEnable();

			isFirstConnect = false;
			isJoinBlue = false;
			isMoveBlue = false;

			isJoinRed = false;
			isMoveRed = false;

			// Avatars are destroyed before the panels are repositioned, so a re-enabled screen
			// starts with empty slots and hidden panels.
			DestroyBlueAvatar();
			DestroyRedAvatar();

			ResetBluePosition ();
			ResetRedPosition ();
		}

		protected void OnDisable() {
			// Every folder recorded by the pet loaders is unloaded, then the list is emptied so
			// the next enable starts fresh.
			for (int i = 0; i < deletePetList.Count; i++) {
				ABI.AssetBundleMgr.UnloadPetAssetBundle (deletePetList [i]);
			}
			deletePetList.Clear ();
			if (LeftViewportAgency != null) 
			{
				GameObject.Destroy (LeftViewportAgency.gameObject);
				LeftViewportAgency = null; 
			}
			if (RightViewportAgency != null) 
			{
				GameObject.Destroy (RightViewportAgency.gameObject);
				RightViewportAgency = null; 
			}
		}

		protected void OnClickBack()
		{
			// Reliable send; nothing changes locally until the server answers through
			// Response_NotifyMemberLeave.
			Net.TemplateServerEvent<Net.BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy.LeaveRoomReq(HostID.HostID_Server, RmiContext.ReliableSend);
		}

		public void Response_NotifyBattleMemberInfo(List<Shared.DisplayCharInfo> displayInfo, List<Shared.DbPetData> petList, List<Shared.CharacterData> pvpRecordList)
		{
			for (int i = 0; i < displayInfo.Count; i++) 
			{
				TEAMTYPE teamType;
				if (displayInfo [i].PvPTeam == 1) 
				{
					teamType = TEAMTYPE.BLUE;
					isJoinBlue = true;
				}
				else if (displayInfo [i].PvPTeam == 2) 
				{
					teamType = TEAMTYPE.RED;
					isJoinRed = true;
				}
				else
				{
					// 옵져버
					continue;
				}

				// When the member has no pet, dbPetData is null, recPet stays null and the
				// profile's pet icon is set to an empty string.
				Shared.DbPetData dbPetData = petList.Find (x => x.CharUID == displayInfo [i].CharDisplayInfo.CharUID);
				RecPetTable recPet = dbPetData != null ? SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord (dbPetData.PetTID) : null;
				SetPlayerAvatar (teamType, displayInfo [i], dbPetData);

				Shared.CharacterData pvpRecord = pvpRecordList.Find (x => x.CharUID == displayInfo [i].CharDisplayInfo.CharUID);
				RecPcBaseTable recPcBase = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord (displayInfo[i].CharDisplayInfo.Class);
				// The rank label shows Ranking + 1, so a ranking of 0 displays as 1, and -1
				// displays the localized "nothing" text; TotalPoint uses "N0", so 12345 shows with
				// group separators per the current culture.
				SetPlayerProfile (teamType, recPcBase.FaceIcon, recPet != null ? recPet.PetIcon : string.Empty,
					string.Format(Singleton<KLangManager>.Ins.GetData ("Client_UI_Nickname"), displayInfo [i].CharDisplayInfo.NickName),
					(string.Format("[FFFFFF]{0}", pvpRecord.Ranking == -1 ? Singleton<KLangManager>.Ins.GetData ("Client_UI_Nothing") : (pvpRecord.Ranking + 1).ToString ())),
					(string.Format("{0}", pvpRecord.TotalPoint.ToString ("N0"))),
					string.Format(Singleton<KLangManager>.Ins.GetData ("Client_UI_WinLose"), pvpRecord.Win, pvpRecord.Lose),
					string.Format(Singleton<KLangManager>.Ins.GetData ("Client_UI_ConsecutiveWin"), pvpRecord.ConsecutiveWin));
			}

			// Each side's slide-in starts at most once per enable, however many member notices
			// arrive.
			if(isJoinBlue && !isMoveBlue)
			{
				StartCoroutine (DoConnectPlayer (TEAMTYPE.BLUE));
				isMoveBlue = true;
			} 
			if(isJoinRed && !isMoveRed)
			{
				StartCoroutine (DoConnectPlayer (TEAMTYPE.RED));
				isMoveRed = true;
			} 
		}

		/// <summary>
		/// Slides the side's panel horizontally from x = ±300 to 0 at y 240 over 0.5 seconds; at
		/// 0.25 s, t = 0.5 and the blue panel is at x = -150. The last step can push t past 1, but
		/// Vector3.Lerp clamps it, so the panel ends at x = 0. ResetBluePosition and
		/// ResetRedPosition park the panels at y 230, so the first frame also lifts them to 240.
		/// </summary>
		private IEnumerator DoConnectPlayer(TEAMTYPE teamType)
		{
			if (teamType == TEAMTYPE.BLUE) 
			{
				Vector3 from = new Vector3 (-300f, 240f, 0f);
				Vector3 to = new Vector3 (0f, 240f, 0f);

				Vector3 currentPos = teamBlueTransform.localPosition;

				float deltaTime = 0f;
				float durationTime = 0.5f;

				while(deltaTime <= durationTime)
				{
					deltaTime += Time.deltaTime;
					teamBlueTransform.localPosition = Vector3.Lerp(from, to, (deltaTime / durationTime));
					yield return null;
				}
			}
			else if(teamType == TEAMTYPE.RED)
			{
				// The back button is hidden as soon as the red side starts arriving.
				SetChildEnable ("View/Anchor_Right/Back_Btn", false);

				Vector3 from = new Vector3 (300f, 240f, 0f);
				Vector3 to = new Vector3 (0f, 240f, 0f);

				Vector3 currentPos = teamRedTransform.localPosition;

				float deltaTime = 0f;
				float durationTime = 0.5f;

				while(deltaTime <= durationTime)
				{
					deltaTime += Time.deltaTime;
					teamRedTransform.localPosition = Vector3.Lerp(from, to, (deltaTime / durationTime));
					yield return null;
				}
			}

		}

		public void Response_NotifyStartBattle()
		{
			StartCoroutine(DoStartBattle());
		}

		/// <summary>
		/// Leaves by other members are ignored here; only the local character's leave returns the
		/// home manager to the champion-league state.
		/// </summary>
		public void Response_NotifyMemberLeave(int charUID)
		{
			if (charUID == KGlobalData.Ins.MyCharUID)
			{
				// 내가 나가겟다는 경우
				CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_PVP_CHAMPIONLEAGUE;
			}
		}

		/// <summary>
		/// Waits three seconds, then looks up the PvP record by the selected type and member count.
		/// If there is no record it logs and stops without loading anything. Otherwise it sets the
		/// continue flags and clears the in-game loading flags before the scene load starts, then
		/// disables all home UI.
		/// </summary>
		private IEnumerator DoStartBattle()
		{
			yield return new WaitForSeconds (3);

			RecPVPTable recPVPTable = SingletonSD<PVPTable, int, RecPVPTable>.Ins.GetRecord((int)KGlobalData.Ins.SelectPVPType, (int)KGlobalData.Ins.SelectPVPMemberCount);
			if (recPVPTable == null) 
			{
				Debug.LogError(string.Format("PVPTable을 찾을 수 없습니다."));
				yield break;
			}

			KSingleton<KServerNetwork>.ins.ContinueIngameSingleDone = true;
			KSingleton<KServerNetwork>.ins.ContinueIngameInfinityTowerDone = true;

			KClientData.IsIngameClientLoaded = false;
			KClientData.isIngameLoaded       = false;
			KClientData.isRequestIngameReady = false;

			KSingleton<KSceneSystem>.ins.LoadSceneAsync(recPVPTable.Scene, true);
			CUIHomeManager.Ins.DisableAllUI();
		}

		/// <summary>
		/// Destroys only what exists and nulls the fields, so calling it repeatedly from OnEnable
		/// and SetPlayerAvatar is harmless.
		/// </summary>
		protected void DestroyBlueAvatar()
		{
			if (bluePlayerUI != null)
			{
				GameObject.Destroy(bluePlayerUI.gameObject);
				bluePlayerUI = null;
			}

			if (bluePetUI != null)
			{
				GameObject.Destroy(bluePetUI.gameObject);
				bluePetUI = null;
			}
		}

		protected void DestroyRedAvatar()
		{
			if (redPlayerUI != null)
			{
				GameObject.Destroy(redPlayerUI.gameObject);
				redPlayerUI = null;
			}

			if (redPetUI != null)
			{
				GameObject.Destroy(redPetUI.gameObject);
				redPetUI = null;
			}
		}

		protected void ResetBluePosition()
		{
			teamBlueTransform = transform.FindChild ("View/Anchor_Left/Team_Blue");
			// The panel is parked at x = -300, the start point of DoConnectPlayer's slide, but at
			// y 230 rather than 240.
			teamBlueTransform.localPosition = new Vector3 (-300f, 230, 0f);
		}

		protected void ResetRedPosition()
		{
			teamRedTransform = transform.FindChild ("View/Anchor_Right/Team_Red");
			teamRedTransform.localPosition = new Vector3 (300f, 230, 0f);
		}

		/// <summary>
		/// Builds the panel path from the team; for BLUE it is
		/// "View/Anchor_Left/Team_Blue/Profile". It then sets two icons and five labels beneath it.
		/// NONE returns with no change.
		/// </summary>
		protected void SetPlayerProfile(TEAMTYPE teamType, string playerIcon, string petIcon, string player, string rank , string point, string winLose, string victory)
		{
			if (teamType == TEAMTYPE.NONE) { return; }

			string path = "View";
			if (teamType == TEAMTYPE.BLUE) 
			{
				path += "/Anchor_Left/Team_Blue"; 
			}
			else if(teamType == TEAMTYPE.RED)
			{
				path += "/Anchor_Right/Team_Red"; 
			}
			path += "/Profile"; 

			SetChildSpriteName(string.Format("{0}/Player/Icon", path), playerIcon);
			SetChildSpriteName(string.Format("{0}/Pet/Icon", path), petIcon);
			SetChildLabel(string.Format("{0}/Player_Text", path), player);
			SetChildLabel(string.Format("{0}/Rank_Text", path), rank);
			SetChildLabel(string.Format("{0}/Point_Text", path), point);
			SetChildLabel(string.Format("{0}/WinLose_Text", path), winLose);
			SetChildLabel(string.Format("{0}/Victory_Text", path), victory);
		}

		/// <summary>
		/// For the given side it destroys the previous avatar and creates that side's HUD agency on
		/// first use. It then spawns the character under the viewport camera's PlayerSlot with an
		/// identity local transform and cancels any pending pet load. A new load starts only when
		/// the member has a pet.
		/// </summary>
		protected void SetPlayerAvatar(TEAMTYPE teamType, Shared.DisplayCharInfo displayCharInfo, Shared.DbPetData dbPetData)
		{
			Transform playerParentTransform;
			Transform petParentTransform;

			if (teamType == TEAMTYPE.BLUE) 
			{
				playerParentTransform = transform.FindChild ("LeftViewportCamera/PlayerSlot");
				petParentTransform = transform.FindChild ("LeftViewportCamera/PetSlot");

				DestroyBlueAvatar ();

				if (LeftViewportAgency == null) 
				{
					Transform TopLeftTransform = transform.Find ("View/Anchor_Left/Team_Blue/Viewpoint/TopLeft");
					Transform BottomRightTransform = transform.Find ("View/Anchor_Left/Team_Blue/Viewpoint/BottomRight");
					Camera MainCamera = transform.Find ("Camera").GetComponent<Camera> ();

					// The two sides pass different offset vectors and index arguments, keeping
					// their agencies distinct.
					LeftViewportAgency = IxroLiaHUDAgency.CreateHomeHUDAgency (MainCamera, TopLeftTransform, BottomRightTransform, new Vector3 (3000f, 0f, 0f), 3);
				}

				Camera viewportCamera = transform.Find ("LeftViewportCamera").GetComponent<Camera>();
				bluePlayerUI = CUIHomeManager.Ins.CreateUICharacterEx(displayCharInfo, LeftViewportAgency);
				// The HUD follows the side's viewport camera, while the agency was built from the
				// main "Camera".
				bluePlayerUI.HomeHUD.CameraOfGame = viewportCamera;
				bluePlayerUI.tag = "Player";
				bluePlayerUI.transform.parent = playerParentTransform;
				bluePlayerUI.transform.localPosition = Vector3.zero;
				bluePlayerUI.transform.localScale = Vector3.one;
				bluePlayerUI.transform.localRotation = Quaternion.identity;

				if (bluePetLoadRoutine != null) {
					StopCoroutine (bluePetLoadRoutine);
					bluePetLoadRoutine = null;
				}
				if (dbPetData != null) {
					bluePetLoadRoutine = StartCoroutine (BluePetLoadAsync (dbPetData, viewportCamera, petParentTransform));
				}
			}
			else if (teamType == TEAMTYPE.RED)
			{
				playerParentTransform = transform.FindChild ("RightViewportCamera/PlayerSlot");
				petParentTransform = transform.FindChild ("RightViewportCamera/PetSlot");

				DestroyRedAvatar ();

				if (RightViewportAgency == null) 
				{
					Transform TopLeftTransform = transform.Find ("View/Anchor_Right/Team_Red/Viewpoint/TopLeft");
					Transform BottomRightTransform = transform.Find ("View/Anchor_Right/Team_Red/Viewpoint/BottomRight");
					Camera MainCamera = transform.Find ("Camera").GetComponent<Camera> ();

					RightViewportAgency = IxroLiaHUDAgency.CreateHomeHUDAgency (MainCamera, TopLeftTransform, BottomRightTransform, new Vector3 (4000f, 0f, 0f), 4);
				}

				Camera viewportCamera = transform.Find ("RightViewportCamera").GetComponent<Camera>();
				redPlayerUI = CUIHomeManager.Ins.CreateUICharacterEx(displayCharInfo, RightViewportAgency);
				redPlayerUI.HomeHUD.CameraOfGame = viewportCamera;
				redPlayerUI.tag = "Player";
				redPlayerUI.transform.parent = playerParentTransform;
				redPlayerUI.transform.localPosition = Vector3.zero;
				redPlayerUI.transform.localScale = Vector3.one;
				redPlayerUI.transform.localRotation = Quaternion.identity;

				if (redPetLoadRoutine != null) {
					StopCoroutine (redPetLoadRoutine);
					redPetLoadRoutine = null;
				}
				if (dbPetData != null) {
					redPetLoadRoutine = StartCoroutine (RedPetLoadAsync (dbPetData, viewportCamera, petParentTransform));
				}
			}
		}

		/// <summary>
		/// Looks up the pet record; if its folder is not yet in deletePetList, it records the
		/// folder first and waits for LoadPet. Recording first means a concurrent load of the same
		/// folder from the other side skips LoadPet. Either way it then polls each frame until the
		/// bundle registry has the key, so a folder still being loaded by the other coroutine is
		/// waited for. Only then is the pet created under the left agency and parented at the
		/// PetSlot.
		/// </summary>
		private IEnumerator BluePetLoadAsync(Shared.DbPetData dbPetData, Camera TargetCamera, Transform parentPetTransform)
		{
			RecPetTable recPet = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord (dbPetData.PetTID);

			if (deletePetList.Contains (recPet.PrefabFolder) == false) {
				deletePetList.Add (recPet.PrefabFolder);
				yield return StartCoroutine (ABI.AssetBundleMgr.LoadPet (recPet.PrefabFolder));
			}

			// The key is PET_MARK followed by the folder, with every underscore in the combined
			// string turned into a slash.
			string fileName = string.Format ("{0}{1}", ABI.AssetBundleMgr.PET_MARK, recPet.PrefabFolder);
			string key = fileName.Replace ("_", "/");
			while (ABI.AssetBundleMgr.assetBundleList.ContainsKey (key) == false) {
				yield return null;
			}
			bluePetUI = CUIHomeManager.Ins.CreateUIPetEx(recPet, dbPetData.Level, LeftViewportAgency);
			bluePetUI.HomeHUD.CameraOfGame = TargetCamera;
			bluePetUI.tag = "Pet";
			bluePetUI.transform.parent = parentPetTransform;
			bluePetUI.transform.localPosition = Vector3.zero;
			bluePetUI.transform.localScale = Vector3.one;
			bluePetUI.transform.localRotation = Quaternion.identity;
		}

		/// <summary>
		/// Mirrors BluePetLoadAsync for the red side, using RightViewportAgency and storing the
		/// result in redPetUI.
		/// </summary>
		private IEnumerator RedPetLoadAsync(Shared.DbPetData dbPetData, Camera TargetCamera, Transform parentPetTransform)
		{
			RecPetTable recPet = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord (dbPetData.PetTID);

			if (deletePetList.Contains (recPet.PrefabFolder) == false) {
				deletePetList.Add (recPet.PrefabFolder);
				yield return StartCoroutine (ABI.AssetBundleMgr.LoadPet (recPet.PrefabFolder));
			}

			string fileName = string.Format ("{0}{1}", ABI.AssetBundleMgr.PET_MARK, recPet.PrefabFolder);
			string key = fileName.Replace ("_", "/");
			while (ABI.AssetBundleMgr.assetBundleList.ContainsKey (key) == false) {
				yield return null;
			}
			redPetUI = CUIHomeManager.Ins.CreateUIPetEx(recPet, dbPetData.Level, RightViewportAgency);
			redPetUI.HomeHUD.CameraOfGame = TargetCamera;
			redPetUI.tag = "Pet";
			redPetUI.transform.parent = parentPetTransform;
			redPetUI.transform.localPosition = Vector3.zero;
			redPetUI.transform.localScale = Vector3.one;
			redPetUI.transform.localRotation = Quaternion.identity;
		}
	}
}
