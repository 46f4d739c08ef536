/// <summary>
/// Camera shake rows keyed by TID.
/// </summary>
public class ShakeCameraTable : SingletonSD<ShakeCameraTable, int, RecShakeCameraTable>
{
}
