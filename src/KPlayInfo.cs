/*
 * Holds the player's current play state: village, dungeon loading, or dungeon, and how the last
 * stage ended.
 */
global using EPlayState = KPlayInfo.EPlayState;
using UnityEngine;

public class KPlayInfo
{
	public enum EPlayState
	{
		VILLAGE,
		DUNGEON_LOAD,
		DUNGEON,
		Clear,
		Fail,
		GiveUp,
	};

	public EPlayState	ePlayState;
}
