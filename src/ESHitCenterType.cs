/// <summary>
/// Skill table HitCenterType: where the hit area is centred.
/// </summary>
public enum ESHitCenterType
{
	Me = 0,
	Target = 1,
}
