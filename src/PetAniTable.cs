/// <summary>
/// Holds RecPetAniTable records by int key through SingletonSD's inherited lookups.
/// </summary>
public class PetAniTable : SingletonSD<PetAniTable, int, RecPetAniTable>
{
    public PetAniTable() : base(null) { }
}
