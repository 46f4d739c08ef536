/*
 * A numbered page tab in the stage-select bookmark strip. Setting page updates its label, and on
 * initialization it sends its clicks as OnClickPageMark to its parent's object, which reads page
 * back to switch pages.
 */
using UnityEngine;

namespace LANLETEC
{
	public class UIStageSelectPageMark : UIBaseItemEx
	{
		byte _page = 0;

		public UIToggle Toggle
		{
			get;
			private set;
		}

		protected override void OnCreate()
		{
			base.OnCreate();

			Toggle = GetComponent<UIToggle>();
			// All tabs share toggle group 0, and they switch without animation.
			Toggle.group = 0;
			Toggle.instantTween = true;
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();

			UIButtonMessage clickButton = gameObject.AddComponent<UIButtonMessage>();
			clickButton.functionName = "OnClickPageMark";
			clickButton.target = parent.gameObject;
		}

		public void Focus()
		{
			GetComponent<UIToggle>().value = true;
		}

		public void Finish()
		{
		}

		public byte page
		{
			get { return _page; }
			set
			{
				_page = value;

				SetChildLabel("Name_Text", _page.ToString());
			}
		}
	}
}
