/// <summary>
/// Declares no members of its own and relies on the SingletonSD base for its int-keyed records.
/// </summary>
public class RulletTable : SingletonSD<RulletTable, int, RecRulletTable>
{
}
