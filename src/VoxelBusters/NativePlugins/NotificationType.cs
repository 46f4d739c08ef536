using System;

namespace VoxelBusters.NativePlugins
{
	/// <summary>
	/// Notification type.
	/// </summary>
	[Flags]
	public enum NotificationType
	{
		/// <summary>
		/// Values are powers of two under Flags, so types can be combined; Badge | Alert gives 5.
		/// </summary>
		Badge	= 1,
		Sound	= 2,
		Alert	= 4
	}
}
