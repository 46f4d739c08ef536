using UnityEngine;

public class KSpriteManager : Singleton<KSpriteManager>
{
	public KSpriteManager()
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
	public void SetSprite(UISprite kSprite, string strBaseName) {
		//1. SpriteName을 얻어온다.
		string strSpriteName = GetSpriteName(strBaseName);

		//2. UISprite의 strSpriteName으로 스프라이트를 변경한다.
		kSprite.spriteName = strSpriteName;
		
	}

	/// <summary>
	/// For example base name "btn_ok" with postfix "kr" gives "btn_ok_kr"; an empty postfix still
	/// adds a trailing underscore.
	/// </summary>
	public string GetSpriteName(string baseName) {

		//1. 언어별 포스트픽스 얻기
		string strPostfix = KSystemInfo.currentLangPostfix;

		//2. BaseName의 뒷에 포스트픽스를 붙여서 스프라이트 새로운이름 만들기
		string strSpriteName = string.Format("{0}_{1}", baseName, strPostfix);

		return strSpriteName;
	}
}
