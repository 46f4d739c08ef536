/// <summary>
/// Global state made ready at start, after the tables are loaded.
/// </summary>
public class KGlobalDataX : Singleton<KGlobalDataX>
{
	public KPlayInfo PlayInfo;

	public override void Init()
	{
		PlayInfo = new KPlayInfo();
		PlayInfo.ePlayState = KPlayInfo.EPlayState.VILLAGE;
	}
}
