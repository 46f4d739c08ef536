/// <summary>
/// Holds RecSkillTable records by int key through SingletonSD's inherited lookups.
/// </summary>
public class SkillTable : SingletonSD<SkillTable, int, RecSkillTable>
{
    public SkillTable() : base(null) { }
}
