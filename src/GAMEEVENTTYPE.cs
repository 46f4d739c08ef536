/// <summary>
/// Kind of an event in the event table (EventMasterTable.Type) that a shop tab is marked for.
/// </summary>
public enum GAMEEVENTTYPE
{
	COSTUME,
	EQUIP_GROUP,
	EQUIP,
	RUBY_GIFT,
	PET,
	POTION,
	ACTIONPOINT,
	RUBY,
	GOLD,
}
