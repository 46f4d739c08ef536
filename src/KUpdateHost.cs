using ProtocolMessage;

//! 호스트 관리 클래스
/*! 
모든 캐릭터들 살아있는지 체크함. 다 죽으면 호스트 데이터 삭제를 알리고 삭제함
*/
public class KUpdateHost : KSingleton<KUpdateHost>
{
    private int sirialNumber;  
    #region - Methods
    
    protected override void OnCreate()
    {
    }

    protected override void OnInitialize()
    {
        
    }

    public void Init()
    {
       
    }

    protected override void OnFinalize()
    {
        
    }

    protected override void OnUpdate(float deltaTime)
    {
        // In pet battle mode this check is skipped entirely, so the host data is never deleted
        // here.
        if (KGlobalData.Ins.isPetPVP)
            return;

        #region 호스트 체크
        // This runs every frame, so while everyone stays dead the delete message and the local
        // cleanup repeat each update.
        if (KSingleton<KPlayerManager>.ins.IsDeadAll)//! 전멸해서 인원수 0명
        {
            // ! kill코드 
            KSingleton<KClientNetwork>.ins.P2P_Send_DeleteHostData(KGlobalData.Ins.groupID, true, true, true, true);
            // The peers are notified first, then the local host data is removed with the same four
            // flags.
            KUtil.DeleteHostData(true,true,true,true);
          
        }
        #endregion
    }

    //! 호출됐을 때 인원 체크해서 0명이면 Host종료 
    public void DeleteHostData()
    {

        // This is the same check as in OnUpdate, for callers who want it run on demand.
        if (KGlobalData.Ins.isPetPVP)
            return;
        #region 호스트 체크
        if (KSingleton<KPlayerManager>.ins.IsDeadAll)//! 전멸해서 인원수 0명
        {
            // ! kill코드 
            KSingleton<KClientNetwork>.ins.P2P_Send_DeleteHostData(KGlobalData.Ins.groupID, true, true, true, true);
            KUtil.DeleteHostData(true, true, true, true);

        }
        #endregion
    }

    #endregion
}
