// Stand-in for the Unity engine: physics queries. Rays are cast against the colliders of the active
// objects (box, sphere, capsule and character controller by their shape, others by their bounds); overlaps, sweeps
// and trigger messages are PlayPhysics.cs; there is no simulation.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit hit; return Raycast(new Ray(origin, direction), out hit); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask = DefaultRaycastLayers) { RaycastHit hit; return Raycast(new Ray(origin, direction), out hit, distance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask); }
		public static bool Raycast(Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { RaycastHit hit; return Raycast(ray, out hit, distance, layerMask); }
		// the nearest hit
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (RaycastHit hit in RaycastAll(ray, distance, layerMask))
			{
				if (!found || hit.distance < hitInfo.distance) hitInfo = hit;
				found = true;
			}
			return found;
		}
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { return RaycastAll(new Ray(origin, direction), distance, layerMask); }
		// every enabled collider of an active object on a layer of the mask that the ray meets within the distance
		public static RaycastHit[] RaycastAll(Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider collider in Object.FindObjectsOfType<Collider>())
			{
				RaycastHit hit;
				if (collider.enabled && (layerMask & (1 << collider.gameObject.layer)) != 0 && collider.Raycast(ray, out hit, distance)) hits.Add(hit);
			}
			return hits.ToArray();
		}
		public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { return PhysicsWorld.SphereCastAll(origin, radius, direction, distance, layerMask); }
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1) { return PhysicsWorld.OverlapSphere(position, radius, layerMask); }
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) { PhysicsWorld.IgnoreLayerCollision(layer1, layer2, ignore); }

		// The distance along the ray to a box of the given center, half sizes and axes, and the normal of the face met;
		// a ray that starts inside meets nothing, as in the engine.
		internal static bool RayBox(Ray ray, Vector3 center, Vector3 half, Quaternion rotation, out float distance, out Vector3 normal)
		{
			distance = 0f;
			normal = Vector3.zero;
			float far = Mathf.Infinity;
			Vector3[] axes = { rotation * Vector3.right, rotation * Vector3.up, rotation * Vector3.forward };
			for (int i = 0; i < 3; i++)
			{
				float o = Vector3.Dot(ray.origin - center, axes[i]), d = Vector3.Dot(ray.direction, axes[i]), h = Mathf.Abs(half[i]);
				if (Mathf.Abs(d) < 1E-08f)
				{
					if (o < -h || o > h) return false;
					continue;
				}
				float t1 = (-h - o) / d, t2 = (h - o) / d;
				if (Mathf.Min(t1, t2) > distance) { distance = Mathf.Min(t1, t2); normal = d > 0f ? -axes[i] : axes[i]; }
				far = Mathf.Min(far, Mathf.Max(t1, t2));
				if (distance > far) return false;
			}
			return normal != Vector3.zero;
		}

		internal static bool RaySphere(Ray ray, Vector3 center, float radius, out float distance, out Vector3 normal)
		{
			distance = 0f;
			normal = Vector3.zero;
			Vector3 m = ray.origin - center;
			float b = Vector3.Dot(m, ray.direction), c = m.sqrMagnitude - radius * radius;
			if (c <= 0f || b > 0f) return false;
			float disc = b * b - c;
			if (disc < 0f) return false;
			distance = -b - Mathf.Sqrt(disc);
			normal = (ray.GetPoint(distance) - center).normalized;
			return true;
		}

		// a capsule is the points within the radius of the segment from a to b
		internal static bool RayCapsule(Ray ray, Vector3 a, Vector3 b, float radius, out float distance, out Vector3 normal)
		{
			distance = Mathf.Infinity;
			normal = Vector3.zero;
			Vector3 axis = b - a;
			float length = axis.magnitude;
			Vector3 n = length > 1E-06f ? axis / length : Vector3.up;
			Vector3 m = ray.origin - a;
			float along = Vector3.Dot(m, n);
			if ((m - n * Mathf.Clamp(along, 0f, length)).sqrMagnitude <= radius * radius) return false;

			// the side: the ray against the infinite cylinder, kept where it lies between the ends
			Vector3 dPerp = ray.direction - n * Vector3.Dot(ray.direction, n), mPerp = m - n * along;
			float qa = dPerp.sqrMagnitude, qb = Vector3.Dot(mPerp, dPerp), qc = mPerp.sqrMagnitude - radius * radius;
			if (qa > 1E-12f && qb * qb - qa * qc >= 0f)
			{
				float t = (-qb - Mathf.Sqrt(qb * qb - qa * qc)) / qa;
				float s = along + t * Vector3.Dot(ray.direction, n);
				if (t >= 0f && s >= 0f && s <= length)
				{
					distance = t;
					normal = (ray.GetPoint(t) - (a + n * s)).normalized;
				}
			}
			// the round ends
			float d;
			Vector3 endNormal;
			if (RaySphere(ray, a, radius, out d, out endNormal) && d < distance && Vector3.Dot(ray.GetPoint(d) - a, n) <= 0f) { distance = d; normal = endNormal; }
			if (RaySphere(ray, b, radius, out d, out endNormal) && d < distance && Vector3.Dot(ray.GetPoint(d) - b, n) >= 0f) { distance = d; normal = endNormal; }
			return distance < Mathf.Infinity;
		}
	}
}
