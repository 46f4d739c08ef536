// Stand-in for the Unity engine: the physics world play needs beside the rays of Physics.cs. Colliders are
// plain shapes (a box, a sphere, a character controller's upright capsule, others by their bounds); overlaps
// and sweeps test against them, and once a frame the pairs that overlap get the trigger messages. Clip
// events fire as an animation's time passes them.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public sealed class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	internal static class PhysicsWorld
	{
		// a capsule's core segment with its radius; a box has its bounds and no core
		struct Shape
		{
			public bool isBox;
			public Vector3 a, b, min, max;
			public float radius;
		}

		static readonly HashSet<(Collider, Collider)> s_Touching = new HashSet<(Collider, Collider)>();
		static readonly bool[,] s_Ignored = new bool[32, 32];
		const float MaxCast = 1000f;

		internal static void Reset()
		{
			s_Touching.Clear();
			Array.Clear(s_Ignored, 0, s_Ignored.Length);
		}

		internal static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			if (layer1 < 0 || layer2 < 0 || layer1 > 31 || layer2 > 31) return;
			s_Ignored[layer1, layer2] = ignore;
			s_Ignored[layer2, layer1] = ignore;
		}

		// the enabled colliders of active objects on the layers of the mask
		static List<Collider> Live(int layerMask)
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in UnityPlayer.s_GameObjects.ToArray())
			{
				if (go.m_Destroyed || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (Component c in go.m_Components)
				{
					if (c is Collider col && col.enabled && !col.m_Destroyed) list.Add(col);
				}
			}
			return list;
		}

		static Shape ShapeOf(Collider col)
		{
			Transform t = col.transform;
			Vector3 s = t.lossyScale;
			float side = Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.z));
			if (col is SphereCollider sphere)
			{
				Vector3 c = t.TransformPoint(sphere.center);
				return new Shape { a = c, b = c, radius = sphere.radius * Mathf.Max(side, Mathf.Abs(s.y)) };
			}
			if (col is CharacterController cc)
			{
				Vector3 c = t.TransformPoint(cc.center);
				float r = cc.radius * side;
				float half = Mathf.Max(0f, cc.height * Mathf.Abs(s.y) * 0.5f - r);
				return new Shape { a = c - Vector3.up * half, b = c + Vector3.up * half, radius = r };
			}
			Bounds bounds = col.bounds;
			return new Shape { isBox = true, min = bounds.min, max = bounds.max };
		}

		static Vector3 ClosestOnSegment(Vector3 a, Vector3 b, Vector3 p)
		{
			Vector3 ab = b - a;
			float len = ab.sqrMagnitude;
			if (len < 1E-10f) return a;
			return a + ab * Mathf.Clamp01(Vector3.Dot(p - a, ab) / len);
		}

		// the point of the shape nearest to p (p itself when inside)
		static Vector3 Closest(Shape shape, Vector3 p)
		{
			if (shape.isBox) return Vector3.Max(shape.min, Vector3.Min(shape.max, p));
			Vector3 q = ClosestOnSegment(shape.a, shape.b, p);
			Vector3 d = p - q;
			return d.magnitude <= shape.radius ? p : q + d.normalized * shape.radius;
		}

		static float Distance(Shape shape, Vector3 p)
		{
			return (p - Closest(shape, p)).magnitude;
		}

		static bool Overlaps(Shape x, Shape y)
		{
			if (x.isBox && y.isBox)
			{
				for (int i = 0; i < 3; i++)
				{
					if (x.max[i] < y.min[i] || y.max[i] < x.min[i]) return false;
				}
				return true;
			}
			Shape capsule = x.isBox ? y : x, other = x.isBox ? x : y;
			const int Samples = 8;
			for (int i = 0; i <= Samples; i++)
			{
				Vector3 p = Vector3.Lerp(capsule.a, capsule.b, i / (float)Samples);
				if (other.isBox ? Distance(other, p) <= capsule.radius : (p - ClosestOnSegment(other.a, other.b, p)).magnitude <= capsule.radius + other.radius) return true;
			}
			return false;
		}

		internal static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			return Live(layerMask).FindAll(c => Distance(ShapeOf(c), position) <= radius).ToArray();
		}

		/// <summary>
		/// The sphere is moved along the direction in steps; each collider is hit where the sphere
		/// first reaches it (at distance 0 when it overlaps at the start).
		/// </summary>
		internal static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float distance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			Vector3 dir = direction.normalized;
			float length = Mathf.Min(distance, MaxCast);
			float step = Mathf.Clamp(radius * 0.5f, 0.02f, 0.25f);
			foreach (Collider col in Live(layerMask))
			{
				Shape shape = ShapeOf(col);
				for (float t = 0f; t <= length; t = t < length && t + step > length ? length : t + step)
				{
					Vector3 p = origin + dir * t;
					if (Distance(shape, p) <= radius)
					{
						hits.Add(new RaycastHit { collider = col, distance = t, point = Closest(shape, p), normal = -dir });
						break;
					}
					if (t >= length) break;
				}
			}
			return hits.ToArray();
		}

		static bool HasBody(Collider col)
		{
			return col is CharacterController || col.GetComponentInParent<Rigidbody>() != null;
		}

		/// <summary>
		/// Once a frame: a pair of colliders of which one is a trigger and one moves by a body
		/// (a rigidbody or a character controller) gets OnTriggerEnter when it starts to overlap,
		/// OnTriggerStay while it does and OnTriggerExit when it stops; each side hears of the other.
		/// </summary>
		internal static void Step()
		{
			List<Collider> live = Live(-1);
			Shape[] shapes = live.ConvertAll(ShapeOf).ToArray();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < live.Count; i++)
			{
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider x = live[i], y = live[j];
					if (!x.isTrigger && !y.isTrigger) continue;
					if (x.gameObject == y.gameObject || s_Ignored[x.gameObject.layer, y.gameObject.layer]) continue;
					if (!HasBody(x) && !HasBody(y)) continue;
					if (Overlaps(shapes[i], shapes[j])) now.Add((x, y));
				}
			}
			foreach ((Collider x, Collider y) in now)
			{
				string message = s_Touching.Contains((x, y)) || s_Touching.Contains((y, x)) ? "OnTriggerStay" : "OnTriggerEnter";
				Send(x, y, message);
			}
			foreach ((Collider x, Collider y) in s_Touching)
			{
				if (!now.Contains((x, y)) && !now.Contains((y, x)) && x && y) Send(x, y, "OnTriggerExit");
			}
			s_Touching.Clear();
			s_Touching.UnionWith(now);
		}

		static void Send(Collider x, Collider y, string message)
		{
			if (x && y && !x.m_Destroyed && !y.m_Destroyed) x.gameObject.SendMessage(message, y, SendMessageOptions.DontRequireReceiver);
			if (x && y && !x.m_Destroyed && !y.m_Destroyed) y.gameObject.SendMessage(message, x, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>
		/// Fires the events of each playing clip whose time the clip passed since the last frame,
		/// to the animated object, as the engine does.
		/// </summary>
		internal static void StepAnimations()
		{
			Animation.s_Animations.RemoveAll(a => !a);
			foreach (Animation anim in Animation.s_Animations.ToArray())
			{
				if (!anim.isActiveAndEnabled) continue;
				foreach (AnimationState state in anim)
				{
					if (!state.enabled || state.clip == null || state.clip.events == null || state.length <= 0f) continue;
					float to = state.time, from = state.m_Fired;
					state.m_Fired = to;
					if (to < from) from = -1f;
					foreach (AnimationEvent e in state.clip.events)
					{
						for (float t = e.time; t <= to; t += state.length)
						{
							if (t > from) anim.gameObject.SendMessage(e.functionName, SendMessageOptions.DontRequireReceiver);
							if (!state.playing || (state.wrapMode != WrapMode.Loop && anim.wrapMode != WrapMode.Loop)) break;
						}
					}
				}
			}
		}

		/// <summary>
		/// A view line "PATH/@CLIP LENGTH [loop] [EVENT@TIME ...]" gives the Animation at PATH a
		/// clip of that length in seconds with its events; words are those after the path.
		/// </summary>
		internal static void AddClip(Transform t, string clipName, string[] words)
		{
			Animation anim = t.GetComponent<Animation>() ?? t.gameObject.AddComponent<Animation>();
			AnimationClip clip = new AnimationClip();
			clip.name = clipName;
			List<AnimationEvent> events = new List<AnimationEvent>();
			for (int i = 0; i < words.Length; i++)
			{
				int at = words[i].IndexOf('@');
				if (i == 0) clip.length = float.Parse(words[i], CultureInfo.InvariantCulture);
				else if (words[i] == "loop") clip.wrapMode = WrapMode.Loop;
				else if (at > 0) events.Add(new AnimationEvent { functionName = words[i].Substring(0, at), time = float.Parse(words[i].Substring(at + 1), CultureInfo.InvariantCulture) });
			}
			clip.events = events.ToArray();
			anim.AddClip(clip, clipName);
			if (anim.clip == null) anim.clip = clip;
		}
	}
}
