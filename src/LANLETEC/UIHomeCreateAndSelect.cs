/*
 * Owns the 3D selection scene. Awake finds each class model and effect object by name, attaches
 * UICharacter components, and adds name-tag HUDs for owned classes. Update raycasts on mouse
 * release and reports the hit character through SendMessage to the receiver set by SetCallback,
 * until IsSelect is set. SetParts, SetCostume and SetShaderMainColor dress and tint the models.
 * PlayCharacter and PlayIdle run the select animation, hiding the other classes and toggling class
 * effects, and callers poll isEndSceneCut to wait for the attack clip.
 */
using UnityEngine;

namespace LANLETEC
{
	public class UIHomeCreateAndSelect : UIBaseRoot
	{
		private GameObject assissinWeaponFx;
		private GameObject wizardShadowFx;
		private GameObject archerTrailFx;
		private Camera selectCamera;

		private UICharacter selectCharacter;
		private GameObject callbackRecvier;
		private string callbackName;

		/// <summary>
		/// PlayCharacter plays and isEndSceneCut polls index 1. PlayIdle plays index 2.
		/// </summary>
		private string[] animationNames = new string[3] { "Select_Stand", "Select_Attack", "Select_End" };

		/// <summary>
		/// All three arrays are indexed by CHARCLASS value. Effect slots that Awake does not assign
		/// stay null, which is why ActiveCharacter and PlayCharacter check them before use.
		/// </summary>
		private UICharacter[] characterList = new UICharacter[5];
		private GameObject[] weaponFxList = new GameObject[5];
		private GameObject[] selectFxList = new GameObject[5];

		public bool IsSelect { get; set; }
		public UICharacter SelectCharacter{ get{ return selectCharacter; } }

		/// <summary>
		/// True only while a character is selected and its Select_Attack clip is still playing.
		/// </summary>
		public bool isEndSceneCut
		{
			get
			{
				if ( selectCharacter )
				{
					return selectCharacter.AnimationState.IsPlaying( animationNames[1] );
				}

				return false;
			}
		}

		void Awake()
		{
			IsSelect = false;

			selectCamera = transform.Find("SelectCamera").GetComponent<Camera>();
			for (int i = (int)CHARCLASS.CLASS_WARRIOR; i < 5; ++i )
			{
				// Each model is found under a name built from CLASS_NAME for its index.
				characterList[i] = transform.Find(string.Format("Equ_{0}_Base_Select", KPlayerCharacter.CLASS_NAME[i])).gameObject.AddComponent<UICharacter>();
				
				Shared.DisplayCharInfo charDisplayInfo = KGlobalData.Ins.MyUserData.GetMyCharInfoIdx((CHARCLASS)i);
				// Only owned classes get a name tag. It shows the level with the grade hidden and
				// is stored in HomeHUD so that DestroyHUDAll can remove it.
				if (charDisplayInfo != null)
				{
					IxroLiaHUDAgency homeHudAgency = IxroLiaHUDAgency.CreateCommonHomeHUDAgency();

					IxroLiaHUDNameTag homeHUD = 
					homeHudAgency.CreateHUD<IxroLiaHUDNameTag>( "UI/IxroLia/HUD/HomeHUDPcNameTag",
															characterList[i].trEffect_Slot.transform,
															Vector3.zero,
															selectCamera );
					homeHUD.Lv = charDisplayInfo.CharDisplayInfo.Level;
					homeHUD.Grade = 0;
					homeHUD.SetGradeEnable(false);

					characterList[i].HomeHUD = homeHUD;
				}

				if ( i == (int)CHARCLASS.CLASS_ARCHER )
				{
					// The archer trail is found by its bone path and hidden until PlayCharacter
					// enables it.
					archerTrailFx = characterList[i].transform.Find( "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Trail_FX01" ).gameObject;
					archerTrailFx.gameObject.SetActive(false);
				}
			}

			weaponFxList[(int)CHARCLASS.CLASS_WARRIOR] = transform.Find("Select_Warrior_Weapon_FX01").gameObject;
			weaponFxList[(int)CHARCLASS.CLASS_WIZARD] = transform.Find("Select_Magic_Weapon_FX01").gameObject;
			weaponFxList[(int)CHARCLASS.CLASS_ARCHER] = transform.Find("Select_Archer_Weapon_FX01").gameObject;
			weaponFxList[(int)CHARCLASS.CLASS_ASSISSIN] = transform.Find("Select_Assassin_Weapon_FX01").gameObject;
			// The assassin has a second weapon effect, which is switched together with its main
			// one.
			assissinWeaponFx = transform.Find("Select_Assassin_Weapon_FX02").gameObject;

			selectFxList[(int)CHARCLASS.CLASS_WARRIOR] = transform.Find("Select_Warrior_FX01").gameObject;
			selectFxList[(int)CHARCLASS.CLASS_WIZARD] = transform.Find("Select_Wizard_FX01").gameObject;
			selectFxList[(int)CHARCLASS.CLASS_ASSISSIN] = transform.Find("Select_Assassin_FX01").gameObject;
			selectFxList[(int)CHARCLASS.CLASS_ARCHER] = transform.Find("Select_Archer_FX01").gameObject;
			wizardShadowFx = transform.Find("Char_Wizard_Shadow_FX01").gameObject;
		}

		void OnDestroy()
		{
			characterList = null;
			weaponFxList = null;
			selectFxList = null;
			assissinWeaponFx = null;
		}

		void Update()
		{

			// A pick happens only on left-button release and only before ClickSelect sets
			// IsSelect.
			if (Input.GetMouseButtonUp(0) && IsSelect == false)
			{
				RaycastHit hit;
				Ray ray = selectCamera.ScreenPointToRay(Input.mousePosition);

				if (Physics.Raycast(ray, out hit))
				{
					// The collider sits on a child object, so the UICharacter is looked up on the
					// hit object's parent.
					UICharacter character = hit.transform.parent.GetComponent<UICharacter>();
					if (character is UICharacter)
					{
						selectCharacter = character;

						// The message is sent only when both a receiver and a method name were set
						// through SetCallback.
						if (callbackRecvier && !string.IsNullOrEmpty(callbackName))
							callbackRecvier.SendMessage(callbackName, selectCharacter);
					}
				}
			}
		}

		public GameObject GetCharacterObject(CHARCLASS characterClass)
		{
			// The class value is used directly as an array index, with no range check.
			return characterList[(int)characterClass].gameObject;
		}

		public void SetCallback(GameObject recvier, string functionName)
		{
			callbackRecvier = recvier;
			callbackName = functionName;
		}

		public void ActiveCharacterAll(bool active)
		{
			// The warrior, wizard, archer and assassin are toggled here.
			ActiveCharacter(CHARCLASS.CLASS_WARRIOR, active);
			ActiveCharacter(CHARCLASS.CLASS_WIZARD, active);
			ActiveCharacter(CHARCLASS.CLASS_ARCHER, active);
			ActiveCharacter(CHARCLASS.CLASS_ASSISSIN, active);
		}

		public void ActiveCharacter(CHARCLASS job, bool active)
		{
			// Toggles the model and its weapon effect. For the assassin, the second weapon effect
			// follows the same state.
			if (characterList[(int)job] != null)
				characterList[(int)job].gameObject.SetActive(active);

			if (weaponFxList[(int)job] != null)
			{
				weaponFxList[(int)job].gameObject.SetActive(active);
				if (job == CHARCLASS.CLASS_ASSISSIN)
					assissinWeaponFx.SetActive(active);
			}
		}

		public void PlayCharacter()
		{
			// Without a selection, nothing happens.
			if (selectCharacter)
			{
				int job = (int)selectCharacter.Job;

				// Starts the attack clip and swaps the idle weapon effect for the select effect,
				// adding the wizard shadow or archer trail where they apply. Every other class is
				// then hidden.
				selectCharacter.AnimationState.PlayAnimation(animationNames[1]);

				if (weaponFxList[job])
				{
					weaponFxList[job].gameObject.SetActive(false);
					if (job == (int)CHARCLASS.CLASS_ASSISSIN)
						assissinWeaponFx.SetActive(false);
				}
				if (selectFxList[job])
					selectFxList[job].gameObject.SetActive(true);

				if (job == (int)CHARCLASS.CLASS_WIZARD)
					wizardShadowFx.gameObject.SetActive(true);

				if (job == (int)CHARCLASS.CLASS_ARCHER)
					archerTrailFx.gameObject.SetActive(true);
				
				for (int i = 0; i < characterList.Length; ++i)
				{
					if (job != i && characterList[i])
						ActiveCharacter((CHARCLASS)i, false);
				}
			}
		}

		public void PlayIdle()
		{
			// There is no null check here, so this must run only after a character has been
			// picked.
			selectCharacter.AnimationState.PlayAnimation(animationNames[2]);

			if (selectCharacter.Job == CHARCLASS.CLASS_ARCHER)
			{
				archerTrailFx.gameObject.SetActive(false);
			}
		}

		public void SetParts(Shared.DisplayCharInfo charInfo)
		{
			// Shows and dresses an owned character.
			ActiveCharacter((CHARCLASS)charInfo.CharDisplayInfo.Class, true);

			characterList[(int)charInfo.CharDisplayInfo.Class].InitParts((CHARCLASS)charInfo.CharDisplayInfo.Class, false);
			characterList[(int)charInfo.CharDisplayInfo.Class].SetCharacterInfo(charInfo);

			string hatPartsName;
			string armorPartsName;
			string weaponPartsName;

			string wingPartsName = string.Empty;

			// For the hat, armor and weapon, the name returned with true wins when it is
			// non-empty; otherwise the name returned with false is used. The wing uses only the
			// true variant and stays empty without it.
			if (string.IsNullOrEmpty(charInfo.GetEquipPartsName(Shared.eEquipType.Hat, true)))
				hatPartsName = charInfo.GetEquipPartsName(Shared.eEquipType.Hat, false);
			else
				hatPartsName = charInfo.GetEquipPartsName(Shared.eEquipType.Hat, true);

			if (string.IsNullOrEmpty(charInfo.GetEquipPartsName(Shared.eEquipType.Armor, true)))
				armorPartsName = charInfo.GetEquipPartsName(Shared.eEquipType.Armor, false);
			else
				armorPartsName = charInfo.GetEquipPartsName(Shared.eEquipType.Armor, true);

			if (string.IsNullOrEmpty(charInfo.GetEquipPartsName(Shared.eEquipType.Weapon, true)))
				weaponPartsName = charInfo.GetEquipPartsName(Shared.eEquipType.Weapon, false);
			else
				weaponPartsName = charInfo.GetEquipPartsName(Shared.eEquipType.Weapon, true);

			if (!string.IsNullOrEmpty(charInfo.GetEquipPartsName(Shared.eEquipType.Wing, true)))
				wingPartsName = charInfo.GetEquipPartsName(Shared.eEquipType.Wing, true);

			characterList[(int)charInfo.CharDisplayInfo.Class].ChangeAllParts( hatPartsName 
																				,  armorPartsName
																				, weaponPartsName
																				, wingPartsName );
		}

		/// <summary>
		/// Placeholder dress: parts are named "P_Equ_" + class name + "_G_Head_005", "_G_Body_005"
		/// or "_G_Weapon_005", with no wing.
		/// </summary>
		public void SetCostume( CHARCLASS charClass )
		{
			if (characterList[(int)charClass])
			{
				ActiveCharacter( charClass, true);
				characterList[(int)charClass].InitParts( charClass, true);

				characterList[(int)charClass].ChangeAllParts("P_Equ_" + KPlayerCharacter.CLASS_NAME[(int)charClass] + "_G_Head_005"
																				, "P_Equ_" + KPlayerCharacter.CLASS_NAME[(int)charClass] + "_G_Body_005"
																				, "P_Equ_" + KPlayerCharacter.CLASS_NAME[(int)charClass] + "_G_Weapon_005"
																				, string.Empty);
			}
		}

		public void SetShaderMainColor( CHARCLASS charClass, Color color )
		{
			if (characterList[(int)charClass])
			{
				characterList[(int)charClass].SetSilhouette( color );
			}
		}

		/// <summary>
		/// Each existing HUD is destroyed, but the HomeHUD references are left in place.
		/// </summary>
		public void DestroyHUDAll()
		{
			for (int i = (int)CHARCLASS.CLASS_WARRIOR; i < 5; ++i )
			{
				if (characterList[i] != null)
				{
					if ( characterList[i].HomeHUD != null )
					{
						characterList[i].HomeHUD.DestroyHUD();
					}
				}
			}
		}
	}

}
