/// <summary>
/// Tutorial rows keyed by TID.
/// </summary>
public class TutorialTable : SingletonSD<TutorialTable, int, RecTutorialTable>
{
}
