/*
 * Per-tick interpolation data: a position, a rotation about Y and a speed, built from separate
 * floats or from a Vector3's components.
 */
using UnityEngine;

namespace ZenmeLor
{
	/// <summary>
	/// 틱단위 보간정보
	/// </summary>
	public struct stMove
	{
		public float _x;  //4
		public float _y;  //4
		public float _z;  //4
		public float _rotY;
		public float _speed;

		public stMove( float x, float y, float z, float rotY, float speed ) { _x = x; _y = y; _z = z; _rotY = rotY; _speed = speed; }
		public stMove( Vector3 pos, float rotY, float speed ) { _x = pos.x; _y = pos.y; _z = pos.z; _rotY = rotY; _speed = speed; }
	}
}
