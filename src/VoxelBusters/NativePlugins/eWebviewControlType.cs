/*
 * Three webview control options; NO_CONTROLS (0) is the default value.
 */
using UnityEngine;

namespace VoxelBusters.NativePlugins 
{
	public enum eWebviewControlType
	{
		NO_CONTROLS,
		CLOSE_BUTTON,
		TOOLBAR
	}
}
