/*
 * Share targets; UNDEFINED is ordinal 0, the default for unassigned values.
 */
namespace VoxelBusters.NativePlugins 
{
	public enum eShareOptions
	{
		UNDEFINED,
		MESSAGE,
		MAIL,
		FB,
		TWITTER,
		WHATSAPP
	}
}
