/// <summary>
/// Singleton table of RecAbnormalTable records keyed by int, adding nothing to SingletonSD.
/// </summary>
public class AbnormalTable : SingletonSD< AbnormalTable, int, RecAbnormalTable >
{
}
