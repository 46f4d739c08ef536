using UnityEngine;

//----------------------------------------------------------------------------------------
//언어(Language) 테이블에서 얻은 TID로 해당 라벨의 Text 설정
//언어 폰트(LanguageFont) 테이블에서 얻은 TID로 폰트(Font) 테이블에서 폰트 파일명 얻기
//해당 라벨의 폰트 설정
//----------------------------------------------------------------------------------------
public class KFontSelect : MonoBehaviour {

	public string 	languageFontTID;

	public string[] secondLangFontTID;

	public string 	languageTableTID = string.Empty;
	
	/// <summary>
	/// Awake is public so KFontManager.CallAwakeInFontSelect can run the selection again on demand.
	/// </summary>
	public void Awake() {
		ResetFontSelect();
	}

	public void ResetFontSelect() {

		//1. 라벨 컴포넌트 얻어오기
		UILabel uiLabel = gameObject.GetComponent<UILabel>();
		if(uiLabel == null) return;
		
		//2. 폰트를 가져와서 라벨 컨포넌트의 폰트 설정
		if(languageFontTID != string.Empty) {
			languageFontTID = KUtil.EraseCRLF(languageFontTID);
		}
		if(secondLangFontTID != null && secondLangFontTID.Length > 0) {
			for(int i=0; i<secondLangFontTID.Length; i++) {
				secondLangFontTID[i] = KUtil.EraseCRLF(secondLangFontTID[i]);
			}
		}
		
		// The font is set before the text, and the text is replaced only when a language TID is
		// given; otherwise the label keeps its authored text.
		SingletonSD<KFontManager, string, KFontData>.Ins.SetFont(uiLabel, languageFontTID, secondLangFontTID);

		//3. 테이블에 해당 문자열 얻어와서 라벨 컨포넌트에 설정
		if(languageTableTID != string.Empty) {
			languageTableTID = KUtil.EraseCRLF(languageTableTID);
			uiLabel.text = KLangManager.Ins.GetLanguageData(languageTableTID);
		}


	}
	public string GetLanguageTableTID()
	{
		// The field itself is also rewritten with line breaks stripped, not only the returned
		// value.
		return languageTableTID = KUtil.EraseCRLF(languageTableTID);
	}
}
