using UnityEngine;

/// <summary>
/// Knockback move: pushed distance along direction at speed, then held until duration ends.
/// </summary>
public struct ActionKnockbackParam
{
	public float duration;
	public float distance;
	public float speed;
	public Vector3 direction;
}
