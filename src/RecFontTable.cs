/// <summary>
/// Holds one font row keyed by a string TID rather than an int, naming a font file and a font;
/// Clone makes a shallow copy.
/// </summary>
public class RecFontTable
{
    public string                   TID;
    public byte                     FontType;                           // 폰트타입(1. 영문, 2. 숫자)
    public string                   FontFileName;                       // 폰트 파일명
    public string                   FontName;                           // 폰트 명

	public RecFontTable(){}

	public RecFontTable Clone()
	{
		return (RecFontTable)MemberwiseClone();
	}
}
