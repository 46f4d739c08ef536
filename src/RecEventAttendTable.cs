/// <summary>
/// Holds one attendance-reward row keyed by TID: the uint Day it applies to, a reward kind byte and
/// a reward TID, plus an icon background name and an int width and height for the reward image.
/// Clone copies every field shallowly.
/// </summary>
public class RecEventAttendTable
{
    public int                      TID;
    public uint                     Day;                                // 출석 수
    public byte                     RewardType;                         // 0:Item 1:Mail 2:Ruby
    public int                      RewardTID;                          // 보상 TID
    public string                   IconBg;                             // 보상등급배경
    public int                      RewardImgSizeW;                     // 보상이미지크기W
    public int                      RewardImgSizeH;                     // 보상이미지크기H

	public RecEventAttendTable(){}

	public RecEventAttendTable Clone()
	{
		return (RecEventAttendTable)MemberwiseClone();
	}
}
