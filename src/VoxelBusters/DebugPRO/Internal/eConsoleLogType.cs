using UnityEngine;

namespace VoxelBusters.DebugPRO.Internal
{
	//--------------------------------------------------
	/// <summary>
	/// Each log can be tagged as Info, Warning, Error or Log. Filter them for filtering logs.
	/// </summary>
	//--------------------------------------------------
	public enum eConsoleLogType 
	{
		/// <summary>
		/// Tagged as error log.
		/// </summary>
		ERROR		= 1,
		
		/// <summary>
		/// Tagged as assertion log.
		/// </summary>
		ASSERT		= 2,
		
		/// <summary>
		/// Tagged as warning log.
		/// </summary>
		WARNING		= 4,
		
		/// <summary>
		/// Tagged as info log.
		/// </summary>
		INFO		= 8,
		
		/// <summary>
		/// Tagged as exception log.
		/// </summary>
		EXCEPTION	= 16
	}
}
