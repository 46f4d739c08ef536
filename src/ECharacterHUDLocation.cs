/// <summary>
/// Where a character HUD sits, set on the HUD prefab.
/// </summary>
public enum ECharacterHUDLocation
{
}
