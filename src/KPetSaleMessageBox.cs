/*
 * Confirms a pet sale. InitData shows the pet and its sale price in rubies, using the slot and
 * label that OnCreate found. OK reports 1 and cancel reports 0 through okCncleEvent, and either
 * button then destroys the box.
 */
using UnityEngine;

using Net;
using ABI;
using LANLETEC;

public class KPetSaleMessageBox : KMessageBox {

	UIPetUpgradeSlot petSlot;
	UILabel rubyCnt;

	public KMessageBoxUI.OnOKCancleBoxEvent okCncleEvent;

	protected override void OnCreate() {
		UIUtils.AttachBackBoxCollider(this.gameObject, true);
		petSlot = transform.Find("Camera/View/Anchor_Center/PetSlot").gameObject.AddComponent<UIPetUpgradeSlot>();
		rubyCnt = transform.Find("Camera/View/Anchor_Center/Ruby_Count").GetComponent<UILabel>();

		SetChildButtonMessage("Camera/View/Anchor_Center/Btn_OK", "ClickOK");
		SetChildButtonMessage("Camera/View/Anchor_Center/Btn_Cancel", "ClickCancel");
	}

	protected override void OnInitialize() {

	}

	public void InitData(int petTID) {
		RecPetTable petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petTID);

		petSlot.SetSlotData(petTable, 1);
		rubyCnt.text = string.Format("{0:n0}", petTable.SaleRuby);
	}

	public void ClickOK() {
		if (okCncleEvent != null) {
			// The callback gets an int rather than a bool, with 1 meaning confirm.
			okCncleEvent(1);
		}

		DestroySelf();
	}

	public void ClickCancel() {
		if (okCncleEvent != null) {
			okCncleEvent(0);
		}

		DestroySelf();
	}

}
