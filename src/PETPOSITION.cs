/// <summary>
/// Equip slot of a pet (DbPetData.EquipPos); 0 is not equipped.
/// </summary>
public enum PETPOSITION
{
	MAIN = 1,
	SUB = 2,
}
