/*
 * Forwards parameterless calls, such as animation events, to components on the same GameObject.
 * Each method fetches one specific component and calls a single method on it, or starts a
 * coroutine on it by name. No method checks that the component exists. PetPurifyEvent has no body.
 */
using UnityEngine;

public class UIAnimationEvent : MonoBehaviour {
	public void PetPurifyEvent() {
	}

	public void PetUpgradeHide() {
		LANLETEC.UIPetUpgradeGroup petUpgradeGroup = gameObject.GetComponent<LANLETEC.UIPetUpgradeGroup>();
		petUpgradeGroup.HideOldPet();
	}

	public void PetUpgradeActive() {		
		LANLETEC.UIPetUpgradeGroup petUpgradeGroup = gameObject.GetComponent<LANLETEC.UIPetUpgradeGroup>();
		// Starting by name runs the coroutine on the pet component, so the string must match a
		// coroutine method on that class.
		petUpgradeGroup.StartCoroutine("ActiveNewPet");
	}

	public void ItemEnchantShowEffect() {		
		LANLETEC.UIInvenItemCompound invenItemCompound = gameObject.GetComponent<LANLETEC.UIInvenItemCompound>();
		invenItemCompound.ShowEnchantEffect();
	}

	public void ItemenchantHideEffect() {
		LANLETEC.UIInvenItemCompound invenItemCompound = gameObject.GetComponent<LANLETEC.UIInvenItemCompound>();
		invenItemCompound.HideEnchantEffect();
	}
	
	public void StartBoxOpenAnimation() {
		ShopBuyEffectAnim shopBugEffectAnim = gameObject.GetComponent<ShopBuyEffectAnim>();
		shopBugEffectAnim.StartBoxAnimation();
	}
	
	public void EndBoxEffect() {
		ShopBuyEffectAnim shopBugEffectAnim = gameObject.GetComponent<ShopBuyEffectAnim>();
		shopBugEffectAnim.HideBox();
	}
	
	public void GroupItemOpen() {
		ShopGroupBuyEffectAnim shopGroupBuyEffectAnim = gameObject.GetComponent<ShopGroupBuyEffectAnim>();
		shopGroupBuyEffectAnim.AddActiveCard();
	}

	public void PetGambleActive() {
		LANLETEC.ShopPetGambleEffectAnim shopPetGambleEffectAnim = gameObject.GetComponent<LANLETEC.ShopPetGambleEffectAnim>();
		// As above, "ActivePet" must name a coroutine method on the gamble effect component.
		shopPetGambleEffectAnim.StartCoroutine("ActivePet");
	}

	public void ShowCombinationEffect() {
        LANLETEC.UIPetCombinationAnim Combination = gameObject.GetComponent<LANLETEC.UIPetCombinationAnim>();
        Combination.ShowCombinationEffect();
	}

	public void ShowCombinationPet() {
        LANLETEC.UIPetCombinationAnim Combination = gameObject.GetComponent<LANLETEC.UIPetCombinationAnim>();
        Combination.ShowNewPet();
	}

}
