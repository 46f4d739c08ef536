/*
 * Yes/no prompt whose cancel button, or an optional countdown, reports false through
 * onMessageBoxEvent and closes the box.
 */
using UnityEngine;
using System.Collections;

public class KYesNoMessageBox : KMessageBox {
	public bool autoCancel { get; set; }
	public float autoCancelDelayTime { get; set; }

	protected override void OnCreate() {
		base.OnCreate();
		autoCancel = false;
		autoCancelDelayTime = 0;
	}

	protected override void OnInitialize() {
		base.OnInitialize();
		SetChildButtonMessage("Cancel_Btn", "OnClickCancel");

		// autoCancel and a positive delay have to be set before OnInitialize runs; otherwise the
		// countdown display is hidden.
		if (autoCancel && autoCancelDelayTime > 0f) {
			SetChildEnable("AutoCancel/Count_Text", true);
			StartCoroutine("DoAutoCancel");
		} else {
			SetChildEnable("AutoCancel", false);
		}
	}
	
	private IEnumerator DoAutoCancel() {
		do {
			// Shows whole seconds with the fraction cut off, so 2.7 seconds left shows 2, and
			// cancels once the time runs out.
			int autoCancelCount = (int)autoCancelDelayTime;
			SetChildLabel("AutoCancel/Count_Text", autoCancelCount.ToString());
			autoCancelDelayTime -= KTime.deltaTime;
			yield return null;
		} while (autoCancelDelayTime > 0f);

		OnClickCancel();
	}
	
	protected void OnClickCancel() {
		if (onMessageBoxEvent != null) {
			onMessageBoxEvent(false);
			// Clearing the callback means a later cancel call reports nothing.
			onMessageBoxEvent = null;
		}

		DestroySelf();
	}
}
