using UnityEngine;

/// <summary>
/// Moves FollowerPosition toward the last received TargetPosition at FollowerVelocity units a
/// second, so a remote object glides between network updates instead of jumping.
/// </summary>
public class KPositionFollower
{
	public Vector3 TargetPosition = Vector3.zero;
	public Vector3 FollowerPosition = Vector3.zero;
	public float FollowerVelocity = 0.0f;

	public void FrameMove(float deltaTime)
	{
		Vector3 toTarget = TargetPosition - FollowerPosition;
		float distance = toTarget.magnitude;
		float step = FollowerVelocity * deltaTime;

		// The last step lands on the target rather than passing it.
		if (distance <= step || distance <= 0.0f)
		{
			FollowerPosition = TargetPosition;
			return;
		}

		FollowerPosition += toTarget * (step / distance);
	}
}
