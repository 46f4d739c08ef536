using UnityEngine;

/// <summary>
/// Jump move: forward along dir at speed, starting upward at gravity.
/// </summary>
public struct ActionJumpParam
{
	public float speed;
	public float gravity;
	public Vector3 dir;
}
