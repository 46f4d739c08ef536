using UnityEngine;

public class KTextureData {
	
	/// <summary>
	/// Built by KTextureManager.MakeKey from the language and file name, for example
	/// "KOREAN_title".
	/// </summary>
	public string 		key;						// 인스턴스 ID(구분값) = 언어명 _파일명
	public ELANGUAGE	eLanguage;					// 언어
	public string		fileName;					// 파일 이름
	
	public Texture		textureObj;					// 로딩된 텍스처 오브젝트
	
	public KTextureData() {
		
	}
}
