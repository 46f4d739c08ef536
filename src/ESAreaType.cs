/// <summary>
/// Skill table AreaType: the shape a skill hits.
/// </summary>
public enum ESAreaType
{
	Sphere = 1,
	FanShape = 2,
	Rectangle = 3,
}
