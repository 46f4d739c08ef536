/// <summary>
/// Pet item combine rows keyed by TID.
/// </summary>
public class PetItemCombineTable : SingletonSD<PetItemCombineTable, int, RecPetItemCombineTable>
{
}
