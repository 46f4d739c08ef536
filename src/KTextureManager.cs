/*
 * Swaps a UITexture's texture for the current language's version of the texture with the same
 * name, and caches the loaded textures. SetTexture uses the name of the texture already assigned
 * as the file name. LoadTexture returns the cached KTextureData for the language-and-name key, or
 * loads the texture from a folder for that language and caches it. The language is part of the
 * key, so switching language creates new entries while the old ones stay cached.
 */
using UnityEngine;

public class KTextureManager : SingletonSD<KTextureManager, string, KTextureData> {

	//텍스처 폴더
	private string TextureLangFolder = "UI/TexturesLang";

	public KTextureManager()
		: base()
	{
	}

	public override void Init()
	{
		Init_LoadTable();
	}
	public void Init_LoadTable()
	{
		if (SingletonSD<SystemInfoTable, int, RecSystemInfoTable>.Ins.GetCount() == 0)
			Singleton<TableLoader>.Ins.Load(ETableID.SystemInfoTable);
	}
	//----------------------------------------------------------------------------------------
	//텍스처 설정
	//----------------------------------------------------------------------------------------
	public void SetTexture(UITexture kTexture) {

		// The texture already assigned is needed because its name is the lookup key for the
		// localized copy.
		if(kTexture.mainTexture == null) return;

		KTextureData tex = LoadTexture(kTexture.mainTexture.name);

		if(tex == null) return;

		try {
			kTexture.mainTexture = tex.textureObj;
		} catch(System.Exception e) {
		}
	}
	//----------------------------------------------------------------------------------------
	//텍스처파일 로드
	//----------------------------------------------------------------------------------------
	public KTextureData LoadTexture(string texFileName) {

		//1. 키 생성 후 키 있는지 체크
		string key = MakeKey(KSystemInfo.currentLanguage, texFileName);
		if(IsHave(key)) {
			return GetRecord(key);
		}

		//2. 파일 없으면

		//3. 텍스처 로드
		string texPath = string.Empty;
		// The folder has no trailing slash, so the separators are added here. For example,
		// language KOR and "Title" give "UI/TexturesLang/KOR/Title".
		texPath = string.Format("{0}/{1}/{2}", TextureLangFolder, KSystemInfo.currentLanguage.ToString(), texFileName);

		Texture tex = (Texture)ABI.AssetBundleMgr.LoadBundle(texPath, false, ".txt");
		
		// A failed load is not cached, so the next call tries it again.
		if(tex == null) {
			return null;
		}

		//4. 레코드 만들기
		KTextureData texData = new KTextureData();
		texData.key = key;
		texData.eLanguage = KSystemInfo.currentLanguage;
		texData.fileName = texFileName;
		texData.textureObj = tex;
		
		//데이터 추가
		AddRecord(texData.key, texData);
		
		//5. 레코드 반환
		return texData;
	}
	//----------------------------------------------------------------------------------------
	//키 만들기
	//----------------------------------------------------------------------------------------
	public string MakeKey(ELANGUAGE eLangType, string fileName) {
		return string.Format("{0}_{1}", eLangType.ToString(), fileName);
	}
}
