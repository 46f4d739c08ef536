namespace LANLETEC
{
	/// <summary>
	/// Which pet goods the pet shop tab lists; TOTAL is all of them.
	/// </summary>
	public enum COMMODITY_PET
	{
		TOTAL,
	}
}
