/*
 * Runs the character create-and-select screen. OnCreate caches the select button and title and
 * adds a hidden info box. OnEnable builds a fresh 3D selection scene and registers SelectCharacter
 * as its click callback. SetCharacter then flags the classes the user already owns and darkens
 * placeholder models for the rest. A click fills the info box, and ClickSelect hides the UI and
 * starts either StartSelectCharacter or StartCreateCharacter, which wait for the select animation
 * before sending their server request. createCharacterIdx and selectClass carry state between
 * these steps.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Nettention.Proud;
using Shared;
using Net;

namespace LANLETEC
{
	public class UICreateAndSelectCharacter : UIBaseRoot
	{
		private CUIHomeManager homeMgr;
		private UIHomeCreateAndSelect characterGroup;
		private GameObject titleBox;
		private UIHomeSelectInfoBox infoBoxs;
		private UIImageButton characterSelectBTN;
		private GameObject commingSoonOBJ;

		private Camera uiCamera;
		private Camera charCamera;

		/// <summary>
		/// Indexed by CHARCLASS value; an entry is true when the user has a character whose Class
		/// equals that index. SetCharacter rebuilds it on every enable, and ClickSelect reads it to
		/// choose between selecting and creating.
		/// </summary>
		private bool[] createCharacterIdx = new bool[5];

		/// <summary>
		/// Reset to the default class in OnEnable and set by SelectCharacter. ClickSelect uses it
		/// as the createCharacterIdx index, and StartCreateCharacter uses it for tinting and quest
		/// reporting.
		/// </summary>
		private CHARCLASS selectClass;

		protected override void OnCreate()
		{
			homeMgr = CUIHomeManager.Ins;
			// The button is found by its path under this root, and the second argument names the
			// ClickSelect handler below.
			characterSelectBTN = SetChildButtonMessage("Camera/View/Anchor_Bottom/btn_select", "ClickSelect").GetComponent<UIImageButton>();

			Transform bottomAnchor = transform.FindChild("Camera/View/Anchor_Bottom");
			titleBox = transform.Find("Camera/View/Anchor_Top/titleBox").gameObject;

			GameObject groupObj = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/CreateAndSelectCharacter/CharacterSelectInfoBox") as GameObject;
			// Created once under the bottom anchor and kept hidden until SelectCharacter shows it.
			infoBoxs = NGUITools.AddChild(bottomAnchor.gameObject, groupObj).gameObject.AddComponent<UIHomeSelectInfoBox>();
			infoBoxs.gameObject.SetActive(false);
		}

		protected override void OnEnable()
		{
			base.OnEnable();

			GameObject screnObj = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/HomeMap/HomeUI_Map_CharacterAndSelect") as GameObject;
			// A new scene is instantiated on each enable and destroyed in OnDisable, so its Awake
			// rebuilds the models and HUDs every time the screen opens.
			characterGroup = ((GameObject)Instantiate(screnObj)).AddComponent<UIHomeCreateAndSelect>();
			characterGroup.gameObject.transform.parent = gameObject.transform;
			characterGroup.gameObject.transform.localPosition = Vector3.zero;

			// UIHomeCreateAndSelect.Update sends this method name with the clicked UICharacter as
			// its argument.
			characterGroup.SetCallback(gameObject, "SelectCharacter");

			titleBox.SetActive(true);
			characterSelectBTN.gameObject.SetActive(false);

			selectClass = default(CHARCLASS);
			// This call must come after characterGroup exists, because SetCharacter dresses and
			// tints its models.
			SetCharacter();

			uiCamera = transform.Find("Camera").GetComponent<Camera>();
			// Both cameras are fetched only after the group is instantiated, because SelectCamera
			// lives inside it.
			charCamera = characterGroup.transform.Find( "SelectCamera" ).GetComponent<Camera>();

			// The coming-soon object is created once, parented to the UI camera, and reused on
			// later enables.
			if( commingSoonOBJ == null )
			{
				GameObject soonOBJ = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/CreateAndSelectCharacter/CharacterComingSoon") as GameObject;
				commingSoonOBJ = NGUITools.AddChild( uiCamera.gameObject, soonOBJ );
			}
			commingSoonOBJ.gameObject.SetActive(true);
		}

		void Update()
		{
			if( charCamera != null && uiCamera != null )
			{
				GameObject soonCharObj = characterGroup.GetCharacterObject( CHARCLASS.CLASS_ASSISSIN );
				
				// A point 1.5 units above the assassin model is projected to the screen through
				// the character camera and then back into the UI camera's world. Z is forced to 0,
				// so the label follows the model on screen.
				Vector3 soonCharScreenPos = charCamera.WorldToScreenPoint( new Vector3(soonCharObj.transform.position.x, soonCharObj.transform.position.y + 1.5f, soonCharObj.transform.position.z ) );
				Vector3 soonPos = uiCamera.ScreenToWorldPoint( soonCharScreenPos );
				commingSoonOBJ.transform.position =  new Vector3(soonPos.x, soonPos.y, 0 );
				commingSoonOBJ.transform.rotation = Quaternion.identity;
				commingSoonOBJ.transform.localScale = Vector3.one;
			}
		}

		void OnDisable()
		{
			if (characterGroup)
			{
				Destroy(characterGroup.gameObject);
				characterGroup = null;
			}
		}

		public void SetCharacter()
		{
			// The array is cleared first so that flags from an earlier pass do not survive the
			// rebuild.
			Array.Clear( createCharacterIdx, 0, createCharacterIdx.Length );

			for ( int i = (int)CHARCLASS.CLASS_WARRIOR; i < 5; ++i)
			{
				DisplayCharInfo charDisplayInfo = KGlobalData.Ins.MyUserData.GetMyCharInfoIdx((CHARCLASS)i);
				if (charDisplayInfo != null)
				{
					characterGroup.SetParts(charDisplayInfo);
					
					// The flag is set from the Class stored in the returned info, not from the
					// loop index.
					createCharacterIdx[(int)charDisplayInfo.CharDisplayInfo.Class] = true;
				}
			}

			for ( int i = (int)CHARCLASS.CLASS_WARRIOR; i < 5; ++i)
			{
				if( createCharacterIdx[i] == false )
				{
					// Classes without a character get the default costume and a 0.37 grey
					// silhouette. StartCreateCharacter turns the silhouette back to white.
					characterGroup.SetCostume( (CHARCLASS)i );
					characterGroup.SetShaderMainColor( (CHARCLASS)i, new Color( 0.37f, 0.37f, 0.37f ) );
				}
			}
		}

		public void SelectCharacter(object param)
		{
			if (param != null)
			{
				UICharacter character = param as UICharacter;

				infoBoxs.gameObject.SetActive(true);
				// An owned class gets the detailed panel. Otherwise the info box shows the class
				// preview built from its creation table.
				DisplayCharInfo charDisplayInfo = KGlobalData.Ins.MyUserData.GetMyCharInfoIdx((CHARCLASS)character.Job);
				if (charDisplayInfo != null)
				{
					infoBoxs.SetCharacterInfo(charDisplayInfo);
				}
				else
				{
					infoBoxs.SetCharacterInfo(character.Job);
				}

				selectClass = character.Job;
				characterSelectBTN.gameObject.SetActive(true);
			}
		}

		public void ClickSelect()
		{
			// Nothing happens until a character has been clicked. Setting IsSelect stops further
			// raycast picks in the scene.
			if ( characterGroup.SelectCharacter != null )
			{
				characterGroup.IsSelect = true;
				infoBoxs.gameObject.SetActive(false);
				characterSelectBTN.gameObject.SetActive(false);
				titleBox.SetActive(false);
				commingSoonOBJ.SetActive(false);
				characterGroup.DestroyHUDAll();
				// An owned class starts the select request, and an unowned class starts character
				// creation.
				if ( createCharacterIdx[(int)selectClass] == true)
				{
					DisplayCharInfo charDisplayInfo = KGlobalData.Ins.MyUserData.GetMyCharInfoIdx(characterGroup.SelectCharacter.Job);
					if ( charDisplayInfo != null )
					{
						StartCoroutine("StartSelectCharacter");
					}
				}
				else if (createCharacterIdx[(int)selectClass] == false)
				{
					StartCoroutine("StartCreateCharacter");
				}
			}
		}

		/// <summary>
		/// PlayCharacter starts Select_Attack. The loop yields one frame at a time while that clip
		/// is playing, then Select_End is played.
		/// </summary>
		IEnumerator PlayCharacterAnimation()
		{
			characterGroup.PlayCharacter();

			while ( characterGroup.isEndSceneCut )
			{
				yield return null;
			}

			characterGroup.PlayIdle();
		}

		IEnumerator StartSelectCharacter()
		{
			// Yielding the nested coroutine holds the request back until the animation sequence
			// has finished.
			yield return StartCoroutine( "PlayCharacterAnimation" );

			CUIHomeManager.Ins.OpenNetWaitPopup();
			// The request carries the CharUID of the clicked character. The wait popup opened
			// above is not closed in this method.
			GameServerEvent.Ins.Proxy.SelectCharReq  (HostID.HostID_Server, RmiContext.ReliableSend, characterGroup.SelectCharacter.Info.CharUID);
		}

		IEnumerator StartCreateCharacter()
		{
			// The dark placeholder silhouette is cleared before the animation plays.
			characterGroup.SetShaderMainColor( selectClass, Color.white );

			yield return StartCoroutine( "PlayCharacterAnimation" );   

			GameServerEvent.Ins.Proxy.CreateCharacterReq ( HostID.HostID_Server,
															RmiContext.ReliableSend,
															KGlobalData.Ins.MyUserData.AccountUID,
															(byte)characterGroup.SelectCharacter.Job);

			int resultCode = 0;
			ServerState state = ServerState.Ready;
			CUIHomeManager.Ins.OpenNetWaitPopup();
			// Assigning the delegate replaces any earlier handler. The loop below polls state each
			// frame until this callback sets Success when errorCode is 0, or Fail otherwise.
			GameServerEvent.Ins.Stub.CreateCharacterRet = delegate(HostID remote, RmiContext rmiContext, int errorCode)
			{
				state = errorCode == 0 ? ServerState.Success : ServerState.Fail;
				resultCode = errorCode;	
				return true;
			};

			while (state == ServerState.Ready)
			{
				yield return null;
			}

			if (state == ServerState.Success)
			{
				// One quest aim is reported for each of the four listed classes. Any other class
				// reports nothing.
				switch (selectClass)
				{
				case CHARCLASS.CLASS_WARRIOR:
					SingletonSD<QuestManager, int, QuestData>.Ins.Report_QuestAim (EQAimCategory.Class, EQAimSubCategory.Stage_SingleEnter, (int)selectClass, 0, 0);
					break;
				case CHARCLASS.CLASS_WIZARD:
					SingletonSD<QuestManager, int, QuestData>.Ins.Report_QuestAim (EQAimCategory.Class, EQAimSubCategory.Stage_SingleClear, (int)selectClass, 0, 0);
					break;
				case CHARCLASS.CLASS_ARCHER:
					SingletonSD<QuestManager, int, QuestData>.Ins.Report_QuestAim (EQAimCategory.Class, EQAimSubCategory.Stage_MultiPlayEnter, (int)selectClass, 0, 0);
					break;
				case CHARCLASS.CLASS_ASSISSIN:
					SingletonSD<QuestManager, int, QuestData>.Ins.Report_QuestAim (EQAimCategory.Class, EQAimSubCategory.Class_CreateAssissin, (int)selectClass, 0, 0);
					break;
				}

				// FirstCreateCharacter is set to true only when HaveDisplayCharacterMax is 0.
				if ( KGlobalData.Ins.MyUserData.HaveDisplayCharacterMax == 0 )
				{
					KSingleton<KServerNetwork>.ins.FirstCreateCharacter = true;
				}
				else
				{
					KSingleton<KServerNetwork>.ins.FirstCreateCharacter = false;
				}

			}
			else
			{
				// The shared builder is cleared before the localized failure template is filled
				// with the error text. Pressing the message box returns the home state to the
				// lobby.
				stringBuilder.Remove(0, stringBuilder.Length);
				stringBuilder.AppendFormat(Singleton<KLangManager>.Ins.GetData("Client_CreateCharacter_Fail"),
																				CUIHomeManager.Ins.GetErrorCode(resultCode));
				KMessageBoxUI.ins.Show(stringBuilder.ToString(),
										delegate(bool okay)
										{
											CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_LOBBY;
										}
									);
			}
		}
	}
}
