/// <summary>
/// Specializes KEnumBitFlag for EConnectServerFlags, adding no members or setup of its own.
/// </summary>
public class KConnectServerFlags : KEnumBitFlag<EConnectServerFlags>
{
	public KConnectServerFlags()
		: base()
	{
	}
}
