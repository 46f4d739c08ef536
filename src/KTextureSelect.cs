using UnityEngine;

//----------------------------------------------------------------------------------------
//현재 언어에 맞는 텍스처를 얻어서 해당 UITexture의 텍스처 설정
//----------------------------------------------------------------------------------------
public class KTextureSelect : MonoBehaviour {

	/// <summary>
	/// Replaces the authored texture with the current language's version once, at Awake; a later
	/// language change does not update it.
	/// </summary>
	public void Awake() {
		UITexture userTexture = gameObject.GetComponent<UITexture>();
		if(userTexture == null) return;

		//2. 텍스처를 가져와서 텍스처 컨포넌트의 텍스처 설정
		SingletonSD<KTextureManager, string, KTextureData>.Ins.SetTexture(userTexture);
		
	}
}
