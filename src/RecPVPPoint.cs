/// <summary>
/// One win streak bonus row, giving the extra PvP points for a number of wins in a row.
/// </summary>
public class RecPVPPoint
{
    public int                      WinCount;                           // 연승 횟수
    public uint                     PVPPoint;                           // 연승에 따른 추가 포인트

	public RecPVPPoint(){}

	/// <summary>
	/// Shallow copy of the row.
	/// </summary>
	public RecPVPPoint Clone()
	{
		return (RecPVPPoint)MemberwiseClone();
	}
}
