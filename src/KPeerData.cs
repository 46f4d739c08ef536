/// <summary>
/// Per-peer record of a character UID, a check time and an out flag.
/// </summary>
public class KPeerData
{
	public int charUID;

	public double peerCheckTime;

	public bool isOut;
}
