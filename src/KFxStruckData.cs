/*
 * Plain record of a struck target with its last hit time and hit count.
 */
using UnityEngine;

public class KFxStruckData {
	public CHARACTER_TYPE charType;
	public int UID;
	public KCharacter target;
	public float lastStruckTime;
	public int currHitCount;
}
