/// <summary>
/// Bullet Pierce bits: what a bullet flies through.
/// </summary>
public enum EPierceBitFlag
{
	OBSTACLE = 1,
	ENEMY = 2,
}
