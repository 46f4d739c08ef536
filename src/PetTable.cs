/// <summary>
/// Holds RecPetTable records by int key through SingletonSD's inherited lookups.
/// </summary>
public class PetTable : SingletonSD<PetTable, int, RecPetTable>
{
    public PetTable() : base(null) { }
}
