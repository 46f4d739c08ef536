/// <summary>
/// Holds one NPC attack pattern: a name, a NoDecideAction string and ten condition strings in
/// Condition1 to Condition10. All are kept as raw text with no parsing here, and Clone returns a
/// shallow copy.
/// </summary>
public class RecNpcAttackPatternTable
{
    public int                      TID;
    public string                   Name;
    public string                   NoDecideAction;
    public string                   Condition1;
    public string                   Condition2;
    public string                   Condition3;
    public string                   Condition4;
    public string                   Condition5;
    public string                   Condition6;
    public string                   Condition7;
    public string                   Condition8;
    public string                   Condition9;
    public string                   Condition10;

	public RecNpcAttackPatternTable(){}

	public RecNpcAttackPatternTable Clone()
	{
		return (RecNpcAttackPatternTable)MemberwiseClone();
	}
}
