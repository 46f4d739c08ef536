/*
 * Angle helpers: a sector test used by cone detection, and a clockwise horizontal angle found with
 * the sign from AngleDir.
 */
using UnityEngine;

public class KGameUtil : Singleton<KGameUtil>
{
	public override void Init()
	{
		base.Init();
	}

	public static bool IsInSector(Vector3 source, Vector3 target, Vector3 sourceForward, float distance, float angle)
	{
		if (Vector3.Distance(source, target) <= distance)
		{
			// angle is the full cone width, so 60 accepts targets within 30 degrees on either
			// side; the distance check is inclusive.
			float halfAngle = angle * .5f;

			Vector3 dir = target - source;
			return Vector3.Angle(dir, sourceForward) <= halfAngle;
		}
		
		return false;
	}

	public float GetAngle( Vector3 fwd, Vector3 targetDir )
	{
		float angle = Vector3.Angle( fwd, targetDir );

		// Targets to the left become 360 minus the angle, so 90 to the left gives 270 and results
		// run clockwise from fwd seen from above.
		if ( AngleDir( fwd, targetDir, Vector3.up ) == -1 )
		{
			angle = 360.0f - angle;

			if( angle > 359.9999f )
				angle -= 360.0f;

			return angle;
		}

		return angle;
	}

	public int AngleDir( Vector3 fwd, Vector3 targetDir, Vector3 up )
	{
		Vector3 perp = Vector3.Cross( fwd, targetDir );
		float dir = Vector3.Dot( perp, up );

		if ( dir > 0.0 )
		{
			return 1;
		}
		else if ( dir < 0.0 )
		{
			return -1;
		}
		else
		{
			return 0;
		}
	}
}
