/// <summary>
/// What a bullet touched on the host: nothing it reacts to, something that is not a character, or
/// a character.
/// </summary>
public enum COLLIDER_TYPE
{
	NONE = 0,
	NONE_CHARACTER,
	CHARACTER,
}
