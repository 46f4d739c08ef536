/// <summary>
/// System settings row, keyed by a ushort TID.
/// </summary>
public class RecSystemInfoTable
{
	public ushort TID;
	public string ServerIP;
	public ushort ServerPort;
	public int BundleVersionCode;	
	public bool IsSystemUILog;			// 오류시 시스템 트레이스를 UI에 출력 할 것인가?
	public bool IsPackingSystem; 		// 패킹 테스트 (파일 로딩을 다이렉트로 읽지 않고, 패킹된 파일을 읽는다)
	public bool IsLog;
	public int LogID;					// 로그 이벤트 및 게스트 ID 채번
	public bool IsSound;
	public bool IsDevBuild;				// 개발용 빌드 : true-개발용(개발 테스트 UI, 치트 사용가능), false-테스트용(개발 테스트 UI, 치트 불가)
	public bool IsShowSvrErr;			// 서버 에러 출력 여부
	public bool IsBusiness;				// 사업 참여 관련 처리
	public bool IsRelease;				// 클라이언트 리습 모드 여부
	public bool IsResTestFolder;		// 테스트 폴더 사용
	public bool IsFXLoadFromResourcesPatchFolder;
	public bool IsSelectLanguage;		// 언어 선택창 출력 여부
	public string Language;
	public string CommunityURL;
	public string CommunityHelpURL;
	public string ClientVersion;
	public bool IsPhoneDebugMode;		// 폰 디버깅 전용
	public bool IsWorking_Bs;			// 긴급 서버 점검 및 강제 업데이트
	public string AndroidPatchServerURL;
	public string IOSPatchServerURL;

	// deep copy
	public RecSystemInfoTable Clone ()
	{
		RecSystemInfoTable clone = (RecSystemInfoTable) base.MemberwiseClone ();
		return clone;
	}
}
