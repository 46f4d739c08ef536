/*
 * Shows the terms-agreement screen. Each time it is enabled, it loads the agreement text for the
 * current language into a scrolling label and resizes the label's collider to fit. Its three
 * buttons accept the terms (moving the home flow to the title state and saving the choice), open
 * the full policy page in the browser, or quit the application.
 */
using UnityEngine;
using ABI;

namespace LANLETEC
{
	public class UIAgreement : UIBaseRootEx
	{
		protected override void OnCreate ()
		{
			base.OnCreate ();

			SetChildButtonMessage ("View/Btn_OK", "OnClickAgree");
			SetChildButtonMessage ("View/Btn_ViewAll", "OnClickViewAll");
			SetChildButtonMessage ("View/Btn_Cancel", "OnClickExit");
		}

		protected override void OnEnable ()
		{
			base.OnEnable ();

			ProcessData ();
		}

		protected override void OnUpdate (float deltaTime)
		{
			base.OnUpdate (deltaTime);
		}

		void	ProcessData()
		{
			// The asset path depends on the current language: Etc/Agreement/ followed by that
			// language value's ToString text.
			string strLanguage									= string.Format( "Etc/Agreement/{0}", KSystemInfo.currentLanguage.ToString() );
			TextAsset	asset	= ( TextAsset )AssetBundleMgr.LoadBundle( strLanguage, false, ".txt" );
			string		strDesc	= asset.text;

			UILabel label								= SetChildLabel ("ScrollView/Grid/Value", strDesc);
			BoxCollider collider 						= this.GetComponent<BoxCollider> ("ScrollView/Grid/Value");
			Vector3 center 								= collider.center;
			// The collider is centered at half the label's width and minus half its height, so it
			// spans right and down from the label's origin. A 400 by 1200 label gives center (200,
			// -600) and size (400, 1200).
			center.x									= label.width  * 0.5f;
			center.y									= -( label.height * 0.5f);
			collider.center 							= center;

			Vector3	size								= collider.size;
			size.x										= label.width;
			size.y										= label.height;
			collider.size 								= size;
		}

		void OnClickAgree()
		{
			CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_TITLE;
			// The agreed flag is set in global data before SaveAgreement is called.
			KGlobalData.Ins.UsedAgreeUI = true;

			KGlobalData.Ins.SaveAgreement();
		}

		void OnClickViewAll()
		{
			Application.OpenURL("https://www.studio.example/privacy");
		}

		void OnClickExit()
		{
			Application.Quit();
		}
	}
}
