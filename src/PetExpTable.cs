/// <summary>
/// Pet experience rows keyed by TID.
/// </summary>
public class PetExpTable : SingletonSD<PetExpTable, int, RecPetExpTable>
{
}
