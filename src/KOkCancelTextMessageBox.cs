/*
 * Shows a text message with an OK button and, if the prefab has one, a cancel button. The choice
 * is reported through onMessageBoxEvent before the box destroys itself. OnCreate looks up the
 * optional label so that OnInitialize can copy message into it.
 */
using UnityEngine;

public class KOkCancelTextMessageBox : KMessageBox {

	// 내부 변수
	UILabel label;

	//===================================
	// Public Function
	//===================================
	protected override void OnCreate() {
		UIUtils.AttachBackBoxCollider(this.gameObject, true);

		// The label and the cancel button are optional in the prefab, so both are null-checked and
		// a box without them still works.
		if (transform.Find("Camera/View/Anchor_Center/Label") != null) {
			label = transform.Find("Camera/View/Anchor_Center/Label").GetComponent<UILabel>();
		}

		SetChildButtonMessage("Camera/View/Anchor_Center/ok_btn", "ClickOK");

		if (transform.Find("Camera/View/Anchor_Center/cancel_btn") != null) {
			SetChildButtonMessage("Camera/View/Anchor_Center/cancel_btn", "ClickCancel");
		}
	}

	protected override void OnInitialize() {
		if (label != null) {
			label.text = message;
		}
	}

	protected override void OnFinalize() {
		base.OnFinalize();
		if (onMessageBoxEvent != null) {
			onMessageBoxEvent(false);
		}
	}

	public void ClickOK() {
		if (onMessageBoxEvent != null) {
			onMessageBoxEvent(true);
			onMessageBoxEvent = null;
		}
		DestroySelf();
	}

	public void ClickCancel() {
		if (onMessageBoxEvent != null) {
			onMessageBoxEvent(false);
			onMessageBoxEvent = null;
		}
		DestroySelf();
	}

}
