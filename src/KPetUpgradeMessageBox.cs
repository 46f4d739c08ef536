/*
 * Shows a pet next to the pet it upgrades into, with the stone and gold cost, and reports upgrade
 * or cancel through onMessageBoxEvent. InitData looks up the pet and its upgrade target, stores
 * both costs, and enables the button only when the wallet covers both. OnInitialize writes
 * whichever costs are stored at the time it runs into the labels.
 */
using UnityEngine;

using Shared;
using LANLETEC;

public class KPetUpgradeMessageBox : KMessageBox {

	UIPetUpgradeSlot[] petSlots = new UIPetUpgradeSlot[2];

	/// <summary>
	/// Reused for the preview slot; only PetTID and Level are set, so the upgraded pet shows at
	/// level 1.
	/// </summary>
	DbPetData upPetData = new DbPetData();

	int stoneCnt;
	int gold;
	UIImageButton upgradeButton;

	protected override void OnCreate() {
		UIUtils.AttachBackBoxCollider(this.gameObject, true);

		petSlots[0] = transform.Find("Camera/View/Anchor_Center/OriginPet_Slot").gameObject.AddComponent<UIPetUpgradeSlot>();
		petSlots[1] = transform.Find("Camera/View/Anchor_Center/ChangePet_Slot").gameObject.AddComponent<UIPetUpgradeSlot>();
		upgradeButton = SetChildButtonMessage("Camera/View/Anchor_Center/Upgrade_btn", "ClickUpgrade").GetComponent<UIImageButton>();

		SetChildButtonMessage("Camera/View/Anchor_Center/cancel_btn", "Clickcancel");
	}

	protected override void OnInitialize() {
		stringBuilder.Remove(0, stringBuilder.Length);
		stringBuilder.AppendFormat("{0:n0}", stoneCnt);
		SetChildLabel("Camera/View/Anchor_Center/box/stone", stringBuilder.ToString());

		stringBuilder.Remove(0, stringBuilder.Length);
		stringBuilder.AppendFormat("{0:n0}", gold);
		SetChildLabel("Camera/View/Anchor_Center/box/gold", stringBuilder.ToString());
	}

	void OnDestroy() {
		petSlots = null;
		upPetData = null;
	}

	public void InitData(DbPetData petData) {
		RecPetTable preTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petData.PetTID);
		RecPetTable table = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(preTable.UpgradeID);

		stoneCnt = preTable.UpStone;
		gold = preTable.UpGold;

		petSlots[0].SetSlotData(petData);

		// An UpgradeID of 0 means there is no further stage, so the preview slot stays unset and
		// the button stays disabled.
		if (preTable.UpgradeID > 0) {
			upPetData.PetTID = table.TID;
			upPetData.Level = 1;

			petSlots[1].SetSlotData(upPetData);

			if (KGlobalData.Ins.MyUserData.MyWallet.PetUpgradeStone < stoneCnt
			    || KGlobalData.Ins.MyUserData.MyWallet.Gold < gold) {
				upgradeButton.isEnabled = false;
			} else {
				upgradeButton.isEnabled = true;
			}
		} else {//펫테이블에 업그레이드 정보가 없다면
			upgradeButton.isEnabled = false;
		}
	}

	public void ClickUpgrade() {
		if (onMessageBoxEvent != null) {
			onMessageBoxEvent(true);
		}
		DestroySelf();
	}

	public void Clickcancel() {
		if (onMessageBoxEvent != null) {
			onMessageBoxEvent(false);
		}
		DestroySelf();
	}
}
