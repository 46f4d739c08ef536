/// <summary>
/// Stage kind whose passive skills are looked up.
/// </summary>
public enum STAGEMODE
{
	INFINITYTOWER = 1,
}
