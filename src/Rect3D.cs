using UnityEngine;

/// <summary>
/// Hit rectangle on the ground: anchored at the caster side, running length along forwardNormal
/// and width across it.
/// </summary>
public struct Rect3D
{
	public float width;
	public float length;
	public float height;
	public float radius;

	public Vector3 anchorPos;
	public Vector3 center;
	public Vector3 forwardNormal;
	public Vector3 vRight;

	public Vector3 leftBottom;
	public Vector3 leftTop;
	public Vector3 rightBottom;
	public Vector3 rightTop;
}
