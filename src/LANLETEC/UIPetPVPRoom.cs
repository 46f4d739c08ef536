/*
 * Builds the pet PVP pre-match screen. On each enable it resets both team panels, loads the
 * player's PVP pets on the blue side and the opponent's entry on the red side, fills both profile
 * boxes, and loads the battle scene after a fixed delay. Each side has its own HUD agency and
 * viewport camera. LoadPetList creates pets asynchronously once their asset bundle is present and
 * parents them under numbered slot transforms. Bundle folders loaded here are recorded in
 * DeletePetList so OnDisable can unload them, and OnDisable also destroys both agencies, so the
 * next enable rebuilds them.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Choice;
using ABI;
using UnityEngine;
using Shared;

namespace LANLETEC
{
	/// <summary>
	/// UIPetPVPRoom.
	/// </summary>
	public class UIPetPVPRoom : UIBaseRootEx
	{
		//--------------------------------------------------------------------------
		public IxroLiaHUDAgency LeftViewportAgency { get; private set; }
		/// <summary>
		/// The blue side uses the left agency and the red side uses this one. SetTeam creates each
		/// only while it is null, and DestroyViewportAgencyAll sets it back to null.
		/// </summary>
		public IxroLiaHUDAgency RightViewportAgency { get; private set; }
		/// <summary>
		/// Holds the prefab folder names whose pet bundles LoadPetList started. Each folder is
		/// added once, before its load, and OnDisable unloads every entry and then clears the list.
		/// </summary>
		public List<string> DeletePetList { get; private set; }
		public List<UIPet> BluePetList { get; private set; }
		public List<UIPet> RedPetList { get; private set; }
		/// <summary>
		/// ResetTeamAll assigns these on each enable and ConnectTeam animates them; they are null
		/// until the first enable.
		/// </summary>
		public Transform BlueTransform { get; private set; }
		public Transform RedTransform { get; private set; }
		
		//--------------------------------------------------------------------------
		protected override void OnCreate()
		{
			base.OnCreate();

			SetChildButtonMessage("View/Anchor_Right/Back_Btn", "OnClickBack");
			SetChildEnable("View/Anchor_Right/Back_Btn", true);
			
			// The lists are created here, so OnEnable, OnDisable and DestroyTeam dereference them
			// only after OnCreate has run.
			DeletePetList = new List<string>();
			BluePetList = new List<UIPet>();
			RedPetList = new List<UIPet>();
		}
		
		// ------------------------------------------------------------------------
		protected override void OnEnable()
		{
			base.OnEnable();

			// ResetTeamAll must run first: it assigns the transforms that the ConnectTeam
			// coroutines started by SetTeam move, and it places both panels off to the side at x
			// -300 and x 300.
			ResetTeamAll();
			DestroyTeam(TEAMTYPE.BLUE);
			DestroyTeam(TEAMTYPE.RED);
			
			// 내 팀 슬롯 세팅
			List<DbPetData> DbPetDataList = new List<DbPetData>();
			// Maps each pet id in the player's PVP list to its stored pet data. Entries whose data
			// is null stay in the list; LoadPetList later skips them but keeps their slot
			// position.
			List<int> MyPetList = KGlobalData.Ins.MyUserData.GetPetPVPList(1);
			for( int i = 0; i < MyPetList.Count; i++ )
			{
				DbPetData DbPetData = KGlobalData.Ins.MyUserData.GetPetData(MyPetList[i]);
				DbPetDataList.Add(DbPetData);
			}
			MyPetList = null;
			SetMyTeam(DbPetDataList);
			
			// 적 팀 슬롯 세팅
			SetOtherTeam(KGlobalData.Ins.tarPetEntryList);
			
			// 경기 시작!
			StartGame();
		}
		
		// ------------------------------------------------------------------------
		protected void OnDisable()
		{
			for( int i = 0; i < DeletePetList.Count; i++ )
			{
				AssetBundleMgr.UnloadPetAssetBundle(DeletePetList[i]);
			}
			DeletePetList.Clear();
			
			// The agencies were created with AutoDestroy off, so they are destroyed and nulled
			// here, and SetTeam creates fresh ones on the next enable.
			DestroyViewportAgencyAll();
		}
		
		// ------------------------------------------------------------------------
		void OnClickBack()
		{
			CUIHomeManager.Ins.BackState();
		}
		
		// ------------------------------------------------------------------------
		public void SetMyTeam(List<DbPetData> DbPetDataList)
		{
			SetTeam(TEAMTYPE.BLUE, DbPetDataList);
			
			// Blue is the player's side and shows the player's ranking; SetOtherTeam shows the
			// target's ranking on the red side.
			SetProfile("Anchor_Left/Team_Blue", KGlobalData.Ins.myPetRanking);
		}
		
		// ------------------------------------------------------------------------
		public void SetOtherTeam(List<DbPetData> DbPetDataList)
		{
			SetTeam(TEAMTYPE.RED, DbPetDataList);
			
			SetProfile("Anchor_Right/Team_Red", KGlobalData.Ins.tarPetRanking);
		}
		
		// ------------------------------------------------------------------------
		public void SetProfile( string teamPath, PetPvPRanking pvpRanking )
		{
			// TotalPoint uses the N0 format, so 12345 shows with group separators and no decimals.
			SetChildLabel(string.Format("View/{0}/Profile/Point_Text", teamPath),pvpRanking.TotalPoint.ToString("N0"));
			SetChildLabel(string.Format("View/{0}/Profile/WinLose_Text", teamPath), string.Format(Singleton<KLangManager>.Ins.GetData("Client_UI_WinLose"), pvpRanking.Win, pvpRanking.Lose));
			SetChildLabel(string.Format("View/{0}/Profile/Victory_Text", teamPath), string.Format(Singleton<KLangManager>.Ins.GetData("Client_UI_ConsecutiveWin"), pvpRanking.StraightWin));
			string rankText = string.Empty;
			// A Ranking of -1 shows the "nothing" text. Any other ranking is stored zero-based and
			// shown one-based, so Ranking 0 displays as 1, next to PercentRanking.
			if( pvpRanking.Ranking == -1 )
			{
				rankText = Singleton<KLangManager>.Ins.GetData("Client_UI_Nothing");
			}
			else
			{
				string rankFormat = Singleton<KLangManager>.Ins.GetData("Client_UI_PVPLeague_MyRank");
				rankText = string.Format(rankFormat, pvpRanking.Ranking + 1, pvpRanking.PercentRanking);
			}
			SetChildLabel(string.Format("View/{0}/Profile/Rank_Text", teamPath), rankText);
			string playCount = Singleton<KLangManager>.Ins.GetData("Client_PVPLeague_Item_Count");
			SetChildLabel(string.Format("View/{0}/Profile/PlayCount_Text", teamPath), string.Format(playCount, pvpRanking.ParticipatingCnt));
		}
		
		// ------------------------------------------------------------------------
		public void StartGame()
		{
			KGlobalData.Ins.gameNetMode = GAMENETMODE.MODE_PETPVP;
			StartCoroutine("StartBattle");
		}
		
		IEnumerator StartBattle()
		{
			// 잠시 대기..
			yield return new WaitForSeconds(3.0f);
			
			// Looks up the PVP table by type 2. If the record is missing, the coroutine logs an
			// error and stops, so no scene load happens and the screen stays up.
			RecPVPTable PVPTable = SingletonSD<PVPTable, int, RecPVPTable>.Ins.GetTypeRecord(2);
			if( PVPTable == null )
			{
				Debug.LogError(string.Format("Pet PVPTable을 찾을 수 없습니다."));
				yield break;
			}
			
			KSingleton<KServerNetwork>.ins.ContinueIngameSingleDone = true;
			KSingleton<KServerNetwork>.ins.ContinueIngameInfinityTowerDone = true;
			
			KClientData.IsIngameClientLoaded = false;
			KClientData.isIngameLoaded = false;
			KClientData.isRequestIngameReady = false;
			KSingleton<KSceneSystem>.ins.LoadSceneAsync(PVPTable.Scene, true);
			
			CUIHomeManager.Ins.DisableAllUI();
		}
		
		// ------------------------------------------------------------------------
		void SetTeam(TEAMTYPE TeamType, List<DbPetData> DbPetDataList)
		{
			// Clears the side's old pets and starts its slide-in at once. Pet loading runs in a
			// separate coroutine, so the panel can move before any pet appears.
			DestroyTeam(TeamType);
			StartCoroutine("ConnectTeam", TeamType);
			
			if( TeamType == TEAMTYPE.BLUE )
			{
				// 뷰포인트 객체 생성!
				if( LeftViewportAgency == null )
				{
					Transform ViewTopLeft = transform.Find("View/Anchor_Left/Team_Blue/Viewpoint/TopLeft");
					Transform ViewBottomRight = transform.Find("View/Anchor_Left/Team_Blue/Viewpoint/BottomRight");
					
					Camera TargetCamera = transform.Find("Camera").GetComponent<Camera>();
					// Created only while null. The x offset (3000 for blue, 4000 for red) and the
					// index (3 and 4) differ per side, and AutoDestroy is off so the agency lasts
					// until DestroyViewportAgencyAll.
					LeftViewportAgency = IxroLiaHUDAgency.CreateHomeHUDAgency(TargetCamera, ViewTopLeft, ViewBottomRight, new Vector3(3000f, 0, 0), 3);
					LeftViewportAgency.AutoDestroy = false;
				}
				
				// LoadPetList assigns this side's camera to each pet's HUD and builds slot names
				// from this side's prefix.
				Camera ViewportCamera = transform.Find("LeftViewportCamera").GetComponent<Camera>();
				StartCoroutine(LoadPetList(TEAMTYPE.BLUE, DbPetDataList, ViewportCamera, "LeftViewportCamera/PetSlot"));
			}
			else if( TeamType == TEAMTYPE.RED )
			{
				// 뷰포인트 객체 생성!
				if( RightViewportAgency == null )
				{
					Transform ViewTopLeft = transform.Find("View/Anchor_Right/Team_Red/Viewpoint/TopLeft");
					Transform ViewBottomRight = transform.Find("View/Anchor_Right/Team_Red/Viewpoint/BottomRight");
					
					Camera TargetCamera = transform.Find("Camera").GetComponent<Camera>();
					RightViewportAgency = IxroLiaHUDAgency.CreateHomeHUDAgency(TargetCamera, ViewTopLeft, ViewBottomRight, new Vector3(4000f, 0, 0), 4);
					RightViewportAgency.AutoDestroy = false;
				}
				
				Camera ViewportCamera = transform.Find("RightViewportCamera").GetComponent<Camera>();
				StartCoroutine(LoadPetList(TEAMTYPE.RED, DbPetDataList, ViewportCamera, "RightViewportCamera/PetSlot"));
			}
		}
		
		// ------------------------------------------------------------------------
		IEnumerator LoadPetList(TEAMTYPE TeamType, List<DbPetData> DbPetDataList, Camera TargetCamera, string PetSlotName)
		{
			for( int i = 0; i < DbPetDataList.Count; i++ )
			{
				DbPetData DbPetData = DbPetDataList[i];
				// Skipped entries still advance i, so slots keep their positions: for [A, null,
				// C], A goes under PetSlot1 and C under PetSlot3.
				if( DbPetData == null || DbPetData.CharUID == 0 )
					continue;
				
				Transform PetSlotTransform = transform.Find(PetSlotName + (i+1).ToString());
				
				// 프리팹 데이터 가져오기 (프리팹에서 보캡을 가져오기 때문에 직업은 무관하다)
				RecPetTable PetTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(DbPetData.PetTID);
				// The folder is recorded before its load begins. The other team's LoadPetList runs
				// at the same time, so it skips a second load of the same folder and waits in the
				// loop below instead.
				if( DeletePetList.Contains(PetTable.PrefabFolder) == false )
				{
					DeletePetList.Add(PetTable.PrefabFolder);
					
					
					yield return StartCoroutine(AssetBundleMgr.LoadPet(PetTable.PrefabFolder));
					
				}
				
				string fileName = string.Format("{0}{1}", AssetBundleMgr.PET_MARK, PetTable.PrefabFolder);
				string key = fileName.Replace("_", "/");
				// Waits one frame at a time until the bundle list holds the key. The key is
				// PET_MARK plus the folder, with each underscore replaced by a slash. The wait
				// also covers a folder that another coroutine is still loading.
				while( !AssetBundleMgr.assetBundleList.ContainsKey(key) )
				{
					yield return null;
				}
				
				UIPet Pet = null;
				if( TeamType == TEAMTYPE.BLUE )
				{
					Pet = CUIHomeManager.Ins.CreateUIPetEx(PetTable, DbPetData.Level, LeftViewportAgency);
					BluePetList.Add(Pet);
				}
				else if( TeamType == TEAMTYPE.RED )
				{
					Pet = CUIHomeManager.Ins.CreateUIPetEx(PetTable, DbPetData.Level, RightViewportAgency);
					RedPetList.Add(Pet);
				}
				Pet.HomeHUD.CameraOfGame = TargetCamera;
				
				Pet.tag = "Pet";
				// Parenting under the slot and resetting local position, scale and rotation places
				// the pet exactly on its slot.
				Pet.transform.parent = PetSlotTransform;
				Pet.transform.localPosition = Vector3.zero;
				Pet.transform.localScale = Vector3.one;
				Pet.transform.localRotation = Quaternion.identity;
				
				
				
			}
		}
		
		// ------------------------------------------------------------------------
		IEnumerator ConnectTeam(TEAMTYPE TeamType)
		{
			if( TeamType == TEAMTYPE.BLUE )
			{
				// Update Blue Position
				Vector3 from = new Vector3(-300, 240, 0);
				Vector3 to = new Vector3(0, 240, 0);
				Vector3 original = BlueTransform.localPosition;
				
				float deltaTime = 0f;
				float durationTime = 0.5f;
				
				// Vector3.Lerp clamps t to 0..1, so the step on which deltaTime passes 0.5 lands
				// exactly on x 0. At 60 frames per second this takes about 31 frames.
				while( deltaTime <= durationTime )
				{
					deltaTime += Time.deltaTime;
					BlueTransform.localPosition = Vector3.Lerp(from, to, (deltaTime / durationTime));
					yield return null;
				}
			}
			else if( TeamType == TEAMTYPE.RED )
			{
				// The back button is disabled once the red team is set, and OnCreate is the only
				// place in this class that enables it.
				SetChildEnable("View/Anchor_Right/Back_Btn", false);
				// Update Red Position
				Vector3 from = new Vector3(300, 240, 0);
				Vector3 to = new Vector3(0, 240, 0);
				Vector3 original = RedTransform.localPosition;
				
				float deltaTime = 0f;
				float durationTime = 0.5f;
				
				while( deltaTime <= durationTime )
				{
					deltaTime += Time.deltaTime;
					RedTransform.localPosition = Vector3.Lerp(from, to, (deltaTime / durationTime));
					yield return null;
				}
			}
		}
		
		// ------------------------------------------------------------------------
		void DestroyTeam(TEAMTYPE TeamType)
		{
			if( TeamType == TEAMTYPE.BLUE )
			{
				// GameObject.Destroy takes effect at the end of the frame, while the list is
				// cleared immediately so new pets can be added.
				for( int j = 0; j < BluePetList.Count; j++ )
				{
					GameObject.Destroy(BluePetList[j].gameObject);
				}
				BluePetList.Clear();
			}
			else if( TeamType == TEAMTYPE.RED )
			{
				for( int j = 0; j < RedPetList.Count; j++ )
				{
					GameObject.Destroy(RedPetList[j].gameObject);
				}
				RedPetList.Clear();
			}
		}
		
		// ------------------------------------------------------------------------
		void DestroyViewportAgencyAll()
		{
			if( LeftViewportAgency != null )
			{
				GameObject.Destroy(LeftViewportAgency.gameObject);
				LeftViewportAgency = null;
			}
			if( RightViewportAgency != null )
			{
				GameObject.Destroy(RightViewportAgency.gameObject);
				RightViewportAgency = null;
			}
		}
		
		// ------------------------------------------------------------------------
		void ResetTeamAll()
		{
			// Assigns both panel transforms and places blue at x -300 and red at x 300, both at y
			// 230, ready for ConnectTeam.
			BlueTransform = transform.FindChild("View/Anchor_Left/Team_Blue");
			BlueTransform.localPosition = new Vector3(-300, 230, 0);
			RedTransform = transform.FindChild("View/Anchor_Right/Team_Red");
			RedTransform.localPosition = new Vector3(300, 230, 0);
		}
	}
}
