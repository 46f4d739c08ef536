using System;

/// <summary>
/// Turns FollowerAngle toward TargetAngle, both in radians, at FollowerAngleVelocity radians a
/// second, always the short way round.
/// </summary>
public class KAngleFollower
{
	public double TargetAngle = 0.0;
	public double FollowerAngle = 0.0;
	public double FollowerAngleVelocity = 0.0;

	public void FrameMove(float deltaTime)
	{
		// The difference is wrapped into -PI..PI, so 350 degrees to 10 degrees turns 20 degrees.
		double diff = Math.IEEERemainder(TargetAngle - FollowerAngle, Math.PI * 2.0);
		double step = FollowerAngleVelocity * deltaTime;

		if (Math.Abs(diff) <= step)
		{
			FollowerAngle = TargetAngle;
			return;
		}

		FollowerAngle += Math.Sign(diff) * step;
	}
}
