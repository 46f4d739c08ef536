// Stand-in for the Unity engine: built-in components (animation, audio, rendering, camera, physics shapes, navigation); no renderer or audio runs, physics is PlayPhysics.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public sealed class AnimationClip : Object
	{
		public float length { get; set; }
		public WrapMode wrapMode;
		public AnimationEvent[] events;
	}

	public sealed class AnimationState
	{
		internal Animation m_Animation;
		float m_Time, m_Stamp, m_Speed = 1f;
		bool m_Enabled;
		internal float m_Fired = -1f;

		public string name;
		public AnimationClip clip;
		public float weight;
		public int layer;
		public WrapMode wrapMode;

		public float length { get { return clip != null ? clip.length : 0f; } }
		public float speed { get { return m_Speed; } set { time = time; m_Speed = value; } }
		public bool enabled
		{
			get { return m_Enabled; }
			set { time = time; m_Enabled = value; }
		}
		// time runs with the game clock while the state plays
		public float time
		{
			get { return m_Enabled ? m_Time + (Time.time - m_Stamp) * m_Speed : m_Time; }
			set { m_Time = value; m_Stamp = Time.time; }
		}
		public float normalizedTime
		{
			get { return length > 0f ? time / length : 1f; }
			set { time = value * length; }
		}
		internal bool playing
		{
			get
			{
				if (!m_Enabled) return false;
				WrapMode mode = wrapMode != WrapMode.Default ? wrapMode : m_Animation.wrapMode;
				return mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever || time < length;
			}
		}
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		internal static readonly List<Animation> s_Animations = new List<Animation>();
		List<AnimationState> m_States = new List<AnimationState>();
		public AnimationClip clip;
		public WrapMode wrapMode;
		// the default clip plays when the object becomes active
		public bool playAutomatically = true;

		public Animation() { s_Animations.Add(this); }

		public AnimationState this[string name] { get { return m_States.Find(s => s.name == name); } }
		public IEnumerator GetEnumerator() { return m_States.ToArray().GetEnumerator(); }
		public void AddClip(AnimationClip clip, string newName)
		{
			m_States.RemoveAll(s => s.name == newName);
			m_States.Add(new AnimationState { m_Animation = this, name = newName, clip = clip, wrapMode = clip != null ? clip.wrapMode : WrapMode.Default });
		}

		public bool isPlaying { get { return m_States.Exists(s => s.playing); } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.playing; }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null) return false;
			foreach (AnimationState s in m_States) if (s != state && s.layer == state.layer) s.enabled = false;
			state.time = 0f;
			state.m_Fired = -1f;
			state.weight = 1f;
			state.enabled = true;
			return true;
		}
		/// <summary>
		/// Both CrossFade overloads switch to the clip at once through Play and ignore fadeLength,
		/// unlike Unity, which blends the state weights over the fade.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void Stop() { foreach (AnimationState s in m_States) { s.enabled = false; s.time = 0f; } }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0f; } }

		internal override void AfterClone(Component source)
		{
			m_States = new List<AnimationState>();
			foreach (AnimationState s in (Animation)source) m_States.Add(new AnimationState { m_Animation = this, name = s.name, clip = s.clip, speed = s.speed, layer = s.layer, wrapMode = s.wrapMode });
		}
	}

	public sealed class AudioClip : Object
	{
		public float length { get; set; }
		/// <summary>
		/// Always true in this stub, unlike Unity, where this reports whether the clip's audio data
		/// has finished loading.
		/// </summary>
		public bool isReadyToPlay { get { return true; } }
	}

	public sealed class AudioSource : Behaviour
	{
		float m_Started = -1f;
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool mute;
		float m_PausedAt = -1f;
		public bool isPlaying { get { return m_Started >= 0f && m_PausedAt < 0f && clip != null && (loop || Time.time - m_Started < clip.length); } }
		public void Play() { if (m_PausedAt >= 0f && m_Started >= 0f) m_Started += Time.time - m_PausedAt; else m_Started = Time.time; m_PausedAt = -1f; }
		public void Pause() { if (m_PausedAt < 0f) m_PausedAt = Time.time; }
		public void Stop() { m_Started = -1f; m_PausedAt = -1f; }
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public class Renderer : Component
	{
		Material[] m_Materials = new Material[0];
		public bool enabled = true;
		/// <summary>
		/// A zero-size box at the transform position in this stub, unlike Unity, which gives the
		/// world-space box around the rendered mesh.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		/// <summary>
		/// Here only enabled and active count, unlike Unity, where this is true only while some
		/// camera renders the object.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public Material material
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
		}
		public Material[] materials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; } }
	}
	public sealed class SkinnedMeshRenderer : Renderer { }

	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public bool isOrthoGraphic { get { return orthographic; } set { orthographic = value; } }
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;
		public float depth;
		public int cullingMask = -1;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		public void CopyFrom(Camera other)
		{
			fieldOfView = other.fieldOfView; orthographic = other.orthographic; orthographicSize = other.orthographicSize;
			nearClipPlane = other.nearClipPlane; depth = other.depth; cullingMask = other.cullingMask;
			clearFlags = other.clearFlags; backgroundColor = other.backgroundColor; rect = other.rect;
			transform.position = other.transform.position; transform.rotation = other.transform.rotation;
		}

		// the first enabled camera tagged MainCamera
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public float pixelWidth { get { return Screen.width * rect.width; } }
		public float pixelHeight { get { return Screen.height * rect.height; } }
		public float aspect { get { return pixelHeight > 0f ? pixelWidth / pixelHeight : 1f; } }
		public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, pixelWidth, pixelHeight); } }

		// half extents of the view at one unit of depth (perspective) or in units (orthographic)
		Vector2 HalfExtents(float depth)
		{
			float h = orthographic ? orthographicSize : depth * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector2(h * aspect, h);
		}
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			Vector2 half = HalfExtents(local.z);
			if (half.y == 0f) return new Vector3(0.5f, 0.5f, local.z);
			return new Vector3(0.5f + local.x / half.x * 0.5f, 0.5f + local.y / half.y * 0.5f, local.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector2 half = HalfExtents(position.z);
			Vector3 local = new Vector3((position.x - 0.5f) * 2f * half.x, (position.y - 0.5f) * 2f * half.y, position.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			Rect r = pixelRect;
			return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }
		Vector3 ScreenToViewportPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3((position.x - r.x) / r.width, (position.y - r.y) / r.height, position.z);
		}
		Ray ViewportPointToRay(Vector3 position)
		{
			Vector3 near = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			Vector3 dir = orthographic ? transform.forward : near - transform.position;
			return new Ray(near, dir);
		}
		public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
	}

	public sealed class GUIText : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
		public Font font;
	}

	// colliders keep their shape: rays meet them (Physics.cs), overlaps, sweeps and trigger messages too (PlayPhysics.cs)
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float distance;
			Vector3 normal;
			if (!Cast(ray, out distance, out normal) || distance > maxDistance) return false;
			hitInfo.point = ray.GetPoint(distance);
			hitInfo.distance = distance;
			hitInfo.collider = this;
			hitInfo.normal = normal;
			return true;
		}
		// a collider of no own shape is met at its bounds
		internal virtual bool Cast(Ray ray, out float distance, out Vector3 normal)
		{
			Bounds b = bounds;
			return Physics.RayBox(ray, b.center, b.size * 0.5f, Quaternion.identity, out distance, out normal);
		}
		public Vector3 ClosestPointOnBounds(Vector3 position)
		{
			Bounds b = bounds;
			return Vector3.Max(b.min, Vector3.Min(b.max, position));
		}
	}
	public sealed class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); } }
		internal override bool Cast(Ray ray, out float distance, out Vector3 normal)
		{
			return Physics.RayBox(ray, transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale) * 0.5f, transform.rotation, out distance, out normal);
		}
	}
	public sealed class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)); } }
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.one * WorldRadius * 2f); } }
		internal override bool Cast(Ray ray, out float distance, out Vector3 normal)
		{
			return Physics.RaySphere(ray, transform.TransformPoint(center), WorldRadius, out distance, out normal);
		}
	}
	// direction is the axis of its height: 0 x, 1 y, 2 z
	public sealed class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;
		public override Bounds bounds { get { Vector3 a = End(-1f), b = End(1f); return new Bounds((a + b) * 0.5f, Vector3.Max(a - b, b - a) + Vector3.one * WorldRadius * 2f); } }
		float WorldRadius
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return radius * Mathf.Max(direction == 0 ? 0f : Mathf.Abs(s.x), direction == 1 ? 0f : Mathf.Abs(s.y), direction == 2 ? 0f : Mathf.Abs(s.z));
			}
		}
		// the center of the round end on that side
		Vector3 End(float side)
		{
			Vector3 axis = Vector3.zero;
			axis[direction] = 1f;
			Vector3 c = transform.TransformPoint(center), e = transform.TransformPoint(center + axis * side);
			float half = Mathf.Max((e - c).magnitude * height * 0.5f - WorldRadius, 0f);
			return c + (e - c).normalized * half;
		}
		internal override bool Cast(Ray ray, out float distance, out Vector3 normal)
		{
			return Physics.RayCapsule(ray, End(-1f), End(1f), WorldRadius, out distance, out normal);
		}
	}

	public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }
	[Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
		public CollisionDetectionMode collisionDetectionMode;
	}

	// Move moves the transform; the ground is the height the controller was last placed at, since there is no world to collide with
	public sealed class CharacterController : Collider
	{
		float m_GroundY;
		Vector3 m_Placed = new Vector3(float.NaN, 0f, 0f);
		bool m_Grounded;

		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
		public Vector3 velocity { get; private set; }
		public bool isGrounded { get { return m_Grounded; } }
		public override Bounds bounds { get { Vector3 s = transform.lossyScale; float side = radius * 2f * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.z)); return new Bounds(transform.TransformPoint(center), new Vector3(side, Mathf.Max(side, height * Mathf.Abs(s.y)), side)); } }
		// rays meet it as the upright capsule it is, not as its bounds
		internal override bool Cast(Ray ray, out float distance, out Vector3 normal)
		{
			Bounds b = bounds;
			float r = b.size.x * 0.5f;
			Vector3 half = Vector3.up * (b.size.y * 0.5f - r);
			return Physics.RayCapsule(ray, b.center - half, b.center + half, r, out distance, out normal);
		}

		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 from = transform.position;
			if (from != m_Placed) m_GroundY = from.y;
			Vector3 to = from + motion;
			m_Grounded = to.y <= m_GroundY;
			if (m_Grounded) to.y = m_GroundY;
			transform.position = to;
			m_Placed = to;
			velocity = Time.deltaTime > 0f ? (to - from) / Time.deltaTime : Vector3.zero;
			return m_Grounded ? CollisionFlags.Below : CollisionFlags.None;
		}
		public bool SimpleMove(Vector3 speed)
		{
			Move(new Vector3(speed.x, 0f, speed.z) * Time.deltaTime + Physics.gravity * Time.deltaTime * Time.deltaTime);
			return m_Grounded;
		}
	}

	public struct NavMeshHit
	{
		public Vector3 position;
		public Vector3 normal;
		public float distance;
		public bool hit;
	}

	// no baked mesh: every straight path is open
	public static class NavMesh
	{
		public static bool Raycast(Vector3 sourcePosition, Vector3 targetPosition, out NavMeshHit hit, int passableMask)
		{
			hit = new NavMeshHit { position = targetPosition, distance = Vector3.Distance(sourcePosition, targetPosition) };
			return false;
		}
	}

	// walks straight to its destination at its speed, once a frame, and steers clear of the other agents
	public sealed class NavMeshAgent : Behaviour
	{
		internal static readonly List<NavMeshAgent> s_Agents = new List<NavMeshAgent>();
		Vector3 m_Destination;
		bool m_HasPath, m_Stopped;

		public float speed = 3.5f;
		/// <summary>
		/// StepAll never reads angularSpeed, acceleration or autoBraking, so the agent moves at
		/// full speed and faces its heading at once, unlike Unity, where it speeds up and turns
		/// gradually.
		/// </summary>
		public float angularSpeed = 120f;
		public float acceleration = 8f;
		public float stoppingDistance;
		public float radius = 0.5f;
		public float height = 2f;
		public int avoidancePriority = 50;
		public float baseOffset;
		public bool autoRepath = true;
		public bool autoBraking = true;
		public Vector3 velocity;

		public NavMeshAgent() { s_Agents.Add(this); }

		public Vector3 destination { get { return m_Destination; } set { SetDestination(value); } }
		public bool SetDestination(Vector3 target) { m_Destination = target; m_HasPath = true; return true; }
		public void Stop() { m_Stopped = true; velocity = Vector3.zero; }
		public void Resume() { m_Stopped = false; }

		internal static void StepAll(float deltaTime)
		{
			s_Agents.RemoveAll(a => !a);
			foreach (NavMeshAgent a in s_Agents.ToArray())
			{
				if (!a.m_HasPath || a.m_Stopped || !a.isActiveAndEnabled) continue;
				Vector3 pos = a.transform.position;
				Vector3 to = a.m_Destination - pos;
				to.y = 0f;
				float step = a.speed * deltaTime;
				if (to.magnitude <= Mathf.Max(step, a.stoppingDistance, 0.001f))
				{
					if (to.magnitude > a.stoppingDistance) a.transform.position = a.m_Destination;
					a.velocity = Vector3.zero;
					continue;
				}
				a.velocity = to.normalized * a.speed;
				Vector3 next = pos + to.normalized * step;
				// avoidance: a moving agent keeps both radii away from every other agent of its priority or a
				// more important one (a lower number); one of lower priority is ignored and gives way itself
				foreach (NavMeshAgent b in s_Agents)
				{
					if (b == a || !b.isActiveAndEnabled || b.avoidancePriority > a.avoidancePriority) continue;
					Vector3 away = next - b.transform.position;
					away.y = 0f;
					if (away.magnitude > 0.001f && away.magnitude < a.radius + b.radius) next += away.normalized * (a.radius + b.radius - away.magnitude);
				}
				a.transform.position = next;
				a.transform.rotation = Quaternion.LookRotation(to);
			}
		}
	}

	/// <summary>
	/// Agents do not steer around obstacles in this stub, since StepAll looks only at other agents,
	/// unlike Unity, where agents avoid them.
	/// </summary>
	public sealed class NavMeshObstacle : Behaviour
	{
		public float radius = 0.5f;
		public float height = 2f;
		public bool carving;
	}
}
