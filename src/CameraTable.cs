/// <summary>
/// Camera rows keyed by TID.
/// </summary>
public class CameraTable : SingletonSD<CameraTable, int, RecCameraTable>
{
}
