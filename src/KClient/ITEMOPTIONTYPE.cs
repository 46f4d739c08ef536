namespace KClient
{
	/// <summary>
	/// Item stat, the index into ItemAttributeValue.attribute; max is the count.
	/// </summary>
	public enum ITEMOPTIONTYPE
	{
		HP = 1,
		MP,
		AP,
		SP,
		DP,
		MR,
		CR,
		CD,
		HPR,
		MPR,
		SD,
		CT,
		max,
	}
}
