using UnityEngine;

/// <summary>
/// Pull move: drawn distance along direction at speed.
/// </summary>
public struct ActionPullParam
{
	public float distance;
	public float speed;
	public Vector3 direction;
}
