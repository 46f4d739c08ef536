/// <summary>
/// Bullet table Type: flies straight, or follows its target.
/// </summary>
public enum EBulletType
{
	NonTarget = 1,
	Target = 2,
}
