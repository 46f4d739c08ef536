/*
 * Assigns a font to an NGUI UILabel that fits the current language, and caches the loaded font
 * assets in this singleton's own record store. SetFont picks a language-font TID with
 * GetLanguageFontTID. It maps that TID through LanguageFontTable to a FontTable record, then gets
 * the asset from LoadFontFile. LoadFontFile returns the cached KFontData for the MakeKey key, or
 * loads the asset bundle and stores it. SetFont reads LanguageFontTable and FontTable without
 * loading them, so Init or Init_LoadTable has to run before it.
 */
using UnityEngine;
using System.Collections.Generic;

public class KFontManager : SingletonSD<KFontManager, string, KFontData> {

	//폰트 폴더
	private string DynamicFontFolder = "UI/1.font/";
	private string BitMapFontFolder = "UI/BMFont/";
	
	public KFontManager()
		: base()
	{
	}

	public override void Init()
	{
		Init_LoadTable();
	}
	/// <summary>
	/// Each table is loaded only while its count is zero, so calling this again does not reload
	/// tables that are already filled.
	/// </summary>
	public void Init_LoadTable()
	{
		if (SingletonSD<SystemInfoTable, int, RecSystemInfoTable>.Ins.GetCount() == 0)
			Singleton<TableLoader>.Ins.Load(ETableID.SystemInfoTable);

		if (SingletonSD<LanguageTable, string, RecLanguageTable>.Ins.GetCount() == 0)
			Singleton<TableLoader>.Ins.Load(ETableID.LanguageTable);

		if (SingletonSD<LanguageFontTable, string, RecLanguageFontTable>.Ins.GetCount() == 0)
			Singleton<TableLoader>.Ins.Load(ETableID.LanguageFontTable);

		if (SingletonSD<FontTable, string, RecFontTable>.Ins.GetCount() == 0)
			Singleton<TableLoader>.Ins.Load(ETableID.FontTable);
	}
	//----------------------------------------------------------------------------------------
	//UI 라벨 폰트 설정
	//----------------------------------------------------------------------------------------
	public void SetFont(UILabel kLabel, string defaultFontTID, string[] secondFontTID) {

		string languageFontTID = GetLanguageFontTID(defaultFontTID, secondFontTID);
		// GetLanguageFontTID falls back to defaultFontTID, so an empty default with no matching
		// override stops here and the label keeps its current font.
		if(languageFontTID == string.Empty) return;

		string fontTID = SingletonSD<LanguageFontTable, string, RecLanguageFontTable>.Ins.GetFontTID(languageFontTID);
		if(fontTID == string.Empty) return;

		RecFontTable recFont = SingletonSD<FontTable, string, RecFontTable>.Ins.GetRecord(fontTID);

		if(recFont == null) return;

		if(recFont.FontFileName == string.Empty) return;

		KFontData fontData = LoadFontFile(recFont);
		if(fontData == null) return;

		try {
			//비트맵 폰트 : UIFont 
			if(fontData.fontType == EFontType.BitMap)
			{
				// Bitmap fonts are stored as a GameObject that carries a UIFont component, while
				// dynamic fonts are stored as the Font object itself. The fontType saved at load
				// time decides which cast is used.
				GameObject fontObj = (GameObject)fontData.fontObj;
				kLabel.bitmapFont = fontObj.GetComponent<UIFont>();
			}
			//다이나믹 폰트 : Font
			else {
				kLabel.trueTypeFont = (Font)fontData.fontObj;
			}
		} catch(System.Exception e) {
		}
	}
	//----------------------------------------------------------------------------------------
	//폰트 파일 로드 (모두 로드)
	//----------------------------------------------------------------------------------------
	public void LoadFontFileAll() {
	
		//폰트 테이블 로드
		if (SingletonSD<FontTable, string, RecFontTable>.Ins.GetCount() == 0)
			Singleton<TableLoader>.Ins.Load(ETableID.FontTable);

		//레코드 얻기
		List<RecFontTable> fontTableList = SingletonSD<FontTable, string, RecFontTable>.Ins.GetList();
		// Warms the cache with every font record. Records that are already cached come back from
		// IsHave inside LoadFontFile, and a failed load just returns null.
		for(int i=0; i<fontTableList.Count; i++) {
			LoadFontFile(fontTableList[i]);
		}
	}
    //----------------------------------------------------------------------------------------
	//폰트 파일 로드
	//----------------------------------------------------------------------------------------
	public KFontData LoadFontFile(RecFontTable recFont) {

		//1. 키 생성 후 키 있는지 체크
		string key = MakeKey((EFontType)recFont.FontType, recFont.FontFileName);
		// A cache hit returns the stored KFontData, so each font asset is loaded at most once for
		// each type and file name.
		if(IsHave(key)) {
			return GetRecord(key);
		}

		//2. 파일 없으면

		//3. 폰트 로드
		string fontPath = string.Empty;
		if(recFont.FontType == (int)EFontType.Dynamic) {
			fontPath = string.Format("{0}{1}", DynamicFontFolder, recFont.FontFileName);
		}
		else if(recFont.FontType == (int)EFontType.BitMap) {
			fontPath = string.Format("{0}{1}", BitMapFontFolder, recFont.FontFileName);
		}

		UnityEngine.Object fontObj = ABI.AssetBundleMgr.LoadBundle(fontPath, false, ".txt");

		// A failed load caches nothing, so a later call tries the load again.
		if(fontObj == null) {
			return null;
		}

		//4. 레코드 만들기
		KFontData fontData = new KFontData();
		fontData.key = key;
		fontData.fontType = (EFontType)recFont.FontType;
		fontData.fontObj = fontObj;
		
		//데이터 추가
		AddRecord(fontData.key, fontData);

		//5. 레코드 반환
		return fontData;
	}
	//----------------------------------------------------------------------------------------
	//키 만들기
	//----------------------------------------------------------------------------------------
	public string MakeKey(EFontType fontType, string fontFileName) {
		// For example, EFontType.BitMap with "Main" gives "BitMap_Main", so the same file name
		// under the two font types gives two separate entries.
		return string.Format("{0}_{1}", fontType.ToString(), fontFileName);
	}
	//----------------------------------------------------------------------------------------
	//현재 언어에 맞는 테이블 TID구하기
	//----------------------------------------------------------------------------------------
	public string GetLanguageFontTID(string defaultFontTID, string[] secondFontTID) {
		
		string retLangFontTID = defaultFontTID;

		//현재 언어에 맞는 폰트가 있는지 체크해서 반환
		if(secondFontTID != null && secondFontTID.Length > 0) {
			for(int i=0; i<secondFontTID.Length; i++) {
				string langFontInfo = secondFontTID[i].Trim();
				// Each entry has the form "LANG/TID", for example "kor/Font_02". The first part is
				// upper-cased to "KOR" and compared with the name of KSystemInfo.currentLanguage.
				// The first entry that matches wins.
				string[] engLangFontTid = langFontInfo.Split(new char[]{'/'});
				if(KSystemInfo.currentLanguage.ToString() == engLangFontTid[0].ToUpper() ) {
					retLangFontTID = engLangFontTid[1];
					break;
				}
			}
		}

		return retLangFontTID;
	}

	//----------------------------------------------------------------------------------------
	//Awake에 걸어줄 수 있는 방법이 없어서 순서를 강제로 해줌
	//----------------------------------------------------------------------------------------
	public void CallAwakeInFontSelect(Transform trParent, string childPath) {
		// Runs KFontSelect.Awake again on the child found by the relative path, so the font and
		// text are set when the caller chooses. It returns quietly when the child, its UILabel or
		// its KFontSelect is missing.
		Transform tr = trParent.FindChild(childPath);
		if(tr == null) return;

		UILabel uiLabel = tr.gameObject.GetComponent<UILabel>();
		if(uiLabel != null) {
			KFontSelect fontSel = (KFontSelect)uiLabel.GetComponent("KFontSelect");
			if(fontSel != null) {
				fontSel.Awake();
			}
		}
	}
}
