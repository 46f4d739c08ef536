/// <summary>
/// Checks whether a buff record carries a feedback effect. The record must exist, have FbTarget
/// above 0, and have six fb values whose sum is above 0.
/// </summary>
public class SkillBuffTable : SingletonSD<SkillBuffTable, int, RecSkillBuffTable>
{
    public SkillBuffTable() : base(null) { }

    public bool HasFeedBack(int uBuffTID)
    {
        // 피드백(상태값 올라가는 것) 가지고 있는지 검사하기
        RecSkillBuffTable record = GetRecord(uBuffTID);

        if (record == null) return false;

        if (record.FbTarget <= 0)
            return false;

        bool bCheck = false;

        // Only the sum counts: fbHP 5 and fbMP -3 add up to 2, which still passes.
        float fValueSum = record.fbHP + record.fbMP + record.fbAP +
                    record.fbSP + record.fbDP + record.fbMR;

        if (fValueSum > 0)
            bCheck = true;

        return bCheck;
    }
}
