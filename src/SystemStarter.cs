using UnityEngine;

using System.Xml.Serialization;

public class SystemStarter : MonoBehaviour 
{
	/// <summary>
	/// Runs in Awake so the tables, events, global data and fonts are ready before any Start
	/// callback reads them.
	/// </summary>
	void Awake()
	{
		// 로컬에서 데이터 로딩(t20은 clear에서 로컬 파일로 저장됨)
		Singleton<TableLoader>.Ins.LoadAll(); 


		// Init
		KEventManager.Ins.Init (); 
		// Comes after LoadAll, so any table data this init step reads is already loaded.
		Singleton<KGlobalDataX>.Ins.Init(); 


		// 폰트 로딩
		SingletonSD<KFontManager, string, KFontData>.Ins.LoadFontFileAll();
	}
}
