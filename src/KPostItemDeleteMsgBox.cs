/*
 * Asks whether to delete mail items and reports true for delete or false for cancel through
 * onMessageBoxEvent, then destroys itself. The buttons are wired each time OnInitialize runs.
 */
using UnityEngine;

public class KPostItemDeleteMsgBox : KMessageBox {

	protected override void OnCreate() {
		UIUtils.AttachBackBoxCollider(this.gameObject, true);
	}

	protected override void OnInitialize() {
		SetChildButtonMessage("Camera/View/Anchor_Center/Delete_btn", "OnClickDelete");
		SetChildButtonMessage("Camera/View/Anchor_Center/Cancel_btn", "OnClickCancel");
	}

	protected void OnClickDelete() {
		if (onMessageBoxEvent != null) {
			onMessageBoxEvent(true);
		}
		DestroySelf();
	}

	protected void OnClickCancel() {
		if (onMessageBoxEvent != null) {
			onMessageBoxEvent(false);
		}
		DestroySelf();
	}
}
