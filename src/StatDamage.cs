/// <summary>
/// Physical and magic damage of one hit, and whether it is a critical.
/// </summary>
public struct StatDamage
{
	public float Physics;
	public float Magic;
	public bool isCritical;
}
