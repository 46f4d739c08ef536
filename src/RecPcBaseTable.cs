/// <summary>
/// Holds one base row per int Class and LEVEL, with no TID field. It stores a PC prefab name, a
/// DefualtWeaponTID, item TIDs for weapon, armor, head, neck and ring, costume TIDs and three image
/// names. Clone returns a shallow copy.
/// </summary>
public class RecPcBaseTable
{
    public int                      Class;
    public byte                     LEVEL;
    public string                   PCPrefab;
    public int                      DefualtWeaponTID;
    public int                      WeaponTID;
    public int                      ArmorTID;
    public int                      HeadTID;
    public int                      NeckTID;
    public int                      RingTID;
    public int                      CosWeaponTID;
    public int                      CosArmorTID;
    public int                      CosHeadTID;
    public string                   FaceIcon;
    public string                   AttackIcon;
    public string                   Img;

	public RecPcBaseTable(){}

	public RecPcBaseTable Clone()
	{
		return (RecPcBaseTable)MemberwiseClone();
	}
}
