/*
 * JSON token kinds; NONE is ordinal 12, so default(eJSONToken) is CURLY_OPEN.
 */
namespace VoxelBusters.Utility
{
	public enum eJSONToken
	{
		CURLY_OPEN,
		CURLY_CLOSE,
		SQUARED_OPEN,
		SQUARED_CLOSE,
		COLON,
		COMMA,
		STRING,
		NUMBER,
		WHITE_SPACE,
		TRUE,
		FALSE,
		NULL,
		NONE,
	}
}
