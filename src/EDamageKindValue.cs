/// <summary>
/// How a table value is applied: added as is, or taken as a percentage.
/// </summary>
public enum EDamageKindValue
{
	None = 0,
	Absolute,
	Relative,
}
