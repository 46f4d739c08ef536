/// <summary>
/// Caches the tool-config table record with key 1 in a static field.
/// </summary>
public sealed class KToolConfig
{
	public static RecToolConfigTable	Info;

	public static void SetLanguageConfig()
	{
		Info = SingletonSD<ToolConfigTable, int, RecToolConfigTable>.Ins.GetRecord(1);
	}
}
