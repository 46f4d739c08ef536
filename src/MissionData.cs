/// <summary>
/// Progress toward one mission goal. resultValue counts up to recAim.RefValue.
/// </summary>
public class MissionAimData
{
    public RecMissionAimTable   recAim;                 // 목표 달성 정보 DB
    public int                  targetUID;              // 목표 달성은 특정 대상을 target으로 할 수 있다. ( 몬스터, 플레이어, 지명 수배 포스터, 환경 ... )
    public int                  resultValue;            // 목표 달성 현황(현재)

    /// <summary>
    /// Set when progress is sent, cleared again if the server rejects it; bCompletedAtServer is set
    /// once it is accepted.
    /// </summary>
    public bool                 bRequestToServer = false;   // 목표 달성 여부를 server에게 질의 했나?
    public bool                 bCompletedAtServer = false; // server에게 목표 달성을 보고해서 Approved 됐나?
}

/// <summary>
/// Client state of one mission row. bLockStage stops further goal counting in this stage.
/// </summary>
public class MissionData
{
    public RecMissionTable      recMission;                 // 미션 DB 정보

    public MissionAimData       aimData = new MissionAimData();     // 목표
    public bool                 bFinish = false;            // 미션 완료 보고를 해서 appoved 됐나?
    public bool                 bLockStage = false;         // 반복 횟수가 되었거나 클리어 시에 stage lock

    public bool                 bCleared = false;           // 미션 클리어 되었나?
    public byte                 resultRepeatCount = 0;      // 미션 달성 반복 횟수 현황 ( UIMissionItem )

}
