/// <summary>
/// Kind of widget a UI bone holds.
/// </summary>
public enum EUIBoneType
{
	None = 0,
	UISprite,
	UITexture,
}
