/*
 * Holds the player's current play state: village, dungeon loading, or dungeon.
 */
using UnityEngine;

public class KPlayInfo
{
	public enum EPlayState
	{
		VILLAGE,
		DUNGEON_LOAD,
		DUNGEON,
	};

	public EPlayState	ePlayState;
}
