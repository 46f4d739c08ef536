/// <summary>
/// Aim rows keyed by a string TID.
/// </summary>
public class AimTable : SingletonSD<AimTable, string, RecAimTable>
{
}
