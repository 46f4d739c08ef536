/*
 * On Awake, switches the UISprite on the same object to a language-specific sprite: KSpriteManager
 * adds the current language postfix to baseName, so "btn_ok" with postfix "en" becomes
 * "btn_ok_en".
 */
using UnityEngine;

//----------------------------------------------------------------------------------------
//스프라이트
//----------------------------------------------------------------------------------------
public class KSpriteSelect : MonoBehaviour {

	public string baseName = string.Empty;

	public void Awake() {
		UISprite sprite = gameObject.GetComponent<UISprite>();
		if(sprite == null) return;

		// A null or empty baseName leaves the sprite's name as it is.
		if(baseName == null) return;
		if(baseName.Length <= 0 || baseName == string.Empty) return;

		//라벨 EraseCRLF 호출하지 않으면 spriteName이 null로 만들어짐
		baseName = KUtil.EraseCRLF(baseName);

		//2. baseName으로 스프라이트명을 설정한다.
		Singleton<KSpriteManager>.Ins.SetSprite(sprite, baseName);

	}




}
