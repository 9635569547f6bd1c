// Plain stand-in for the Unity engine: colliders as axis-aligned boxes, raycasts, mouse events, triggers,
// the character controller, the nav mesh agent and cameras.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
		internal void Box(out Vector3 min, out Vector3 max)
		{
			// Every collider is a box of the transform's lossy scale around its position.
			// Rotation, the collider's own size and centre, and the capsule shape are all ignored,
			// whereas Unity uses the real collider geometry.
			Vector3 s = transform.lossyScale, half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f;
			Vector3 c = transform.position;
			min = c - half; max = c + half;
		}
	}
	public class BoxCollider : Collider { }
	public class CapsuleCollider : Collider { }

	public class CharacterController : Collider
	{
		public void Move(Vector3 motion)
		{
			// Moves with no collision and only keeps y at or above 0, whereas Unity's
			// CharacterController stops at colliders in its way.
			Vector3 p = transform.position + motion;
			if (p.y < 0) p.y = 0;
			transform.position = p;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		static readonly HashSet<KeyValuePair<Collider, CharacterController>> touching = new HashSet<KeyValuePair<Collider, CharacterController>>();
		static GameObject mouseTarget;

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Cast(ray, float.PositiveInfinity, false, out hit); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Cast(ray, distance, false, out hit); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			return Cast(new Ray(origin, direction), distance, false, out hit);
		}

		static IEnumerable<Collider> Colliders()
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
		}

		internal static bool Cast(Ray ray, float distance, bool triggers, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float best = distance;
			bool found = false;
			foreach (Collider c in Colliders())
			{
				// Raycast always skips triggers here, while Unity's default settings let queries
				// hit triggers.
				if (c.isTrigger && !triggers) continue;
				Vector3 min, max, n;
				c.Box(out min, out max);
				float t;
				if (!Slab(ray, min, max, out t, out n) || t > best) continue;
				best = t; found = true;
				hit = new RaycastHit { point = ray.GetPoint(t), normal = n, distance = t, collider = c };
			}
			return found;
		}

		// Entry distance of the ray into the box; false when it misses or starts inside.
		static bool Slab(Ray ray, Vector3 min, Vector3 max, out float t, out Vector3 normal)
		{
			float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
			normal = Vector3.zero;
			t = 0;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i];
				if (Math.Abs(d) < 1e-9f) { if (o < min[i] || o > max[i]) return false; continue; }
				float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > enter) { enter = t1; normal = Vector3.zero; normal[i] = d > 0 ? -1 : 1; }
				exit = Math.Min(exit, t2);
			}
			if (enter > exit || enter < 0) return false;
			t = enter;
			return true;
		}

		static GameObject UnderMouse()
		{
			foreach (Camera cam in Camera.Enabled().OrderByDescending(c => c.depth))
			{
				RaycastHit hit;
				if (Cast(cam.ScreenPointToRay(Input.mousePosition), float.PositiveInfinity, true, out hit)) return hit.collider.gameObject;
			}
			return null;
		}

		internal static void MouseEvents()
		{
			if (Input.GetMouseButtonDown(0))
			{
				mouseTarget = UnderMouse();
				if (mouseTarget) Send(mouseTarget, "OnMouseDown", null);
			}
			if (Input.GetMouseButtonUp(0) && mouseTarget)
			{
				GameObject target = mouseTarget;
				mouseTarget = null;
				Send(target, "OnMouseUp", null);
				if (target && UnderMouse() == target) Send(target, "OnMouseUpAsButton", null);
			}
		}

		static void Send(GameObject go, string method, object arg)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Engine.Call((MonoBehaviour)c, method, arg != null, arg);
		}

		internal static void TriggerChecks()
		{
			// Only pairs of a character controller and a trigger are checked, and only
			// OnTriggerEnter is sent; Unity also sends OnTriggerStay and OnTriggerExit.
			List<Collider> all = Colliders().ToList();
			foreach (CharacterController cc in all.OfType<CharacterController>())
			{
				Vector3 amin, amax;
				cc.Box(out amin, out amax);
				foreach (Collider t in all)
				{
					if (!t.isTrigger || t.gameObject == cc.gameObject) continue;
					Vector3 bmin, bmax;
					t.Box(out bmin, out bmax);
					bool overlap = amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
					var pair = new KeyValuePair<Collider, CharacterController>(t, cc);
					if (!overlap) { touching.Remove(pair); continue; }
					if (!touching.Add(pair)) continue;
					Send(t.gameObject, "OnTriggerEnter", cc);
					if (cc.Live && t.Live) Send(cc.gameObject, "OnTriggerEnter", t);
				}
			}
			touching.RemoveWhere(p => !p.Key.Live || !p.Value.Live);
		}

		internal static void Reset() { touching.Clear(); mouseTarget = null; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, depth, nearClipPlane = 0.3f;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		internal static IEnumerable<Camera> Enabled()
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Camera>()).Where(c => c.enabled).ToList();
		}
		public static Camera main { get { return Enabled().FirstOrDefault(c => c.tag == "MainCamera"); } }

		public Ray ViewportPointToRay(Vector3 p)
		{
			float h = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 local = new Vector3((p.x * 2 - 1) * h * aspect, (p.y * 2 - 1) * h, 1);
			return new Ray(transform.position + transform.rotation * (local * nearClipPlane), transform.rotation * local);
		}
		public Ray ScreenPointToRay(Vector3 p) { return ViewportPointToRay(new Vector3(p.x / Screen.width, p.y / Screen.height, 0)); }
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), z = local.z;
			return new Vector3((local.x / (z * h * aspect) + 1) * 0.5f * Screen.width, (local.y / (z * h) + 1) * 0.5f * Screen.height, z);
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, stoppingDistance;
		Vector3 target;
		bool hasTarget;
		public bool SetDestination(Vector3 target) { this.target = target; hasTarget = true; return true; }

		internal static void WalkAll()
		{
			foreach (NavMeshAgent a in Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<NavMeshAgent>()).ToList())
				if (a.enabled && a.hasTarget && !a.destroyed) a.Walk(Time.deltaTime);
		}

		void Walk(float dt)
		{
			// Walks straight at the target in the horizontal plane at full speed, with no path,
			// obstacle avoidance or acceleration as Unity's agent has.
			Vector3 d = target - transform.position;
			d.y = 0;
			float left = d.magnitude - stoppingDistance;
			if (left <= 0 || d.magnitude < 1e-4f) return;
			transform.rotation = Quaternion.LookRotation(d, Vector3.up);
			transform.position += d.normalized * Math.Min(left, speed * dt);
		}
	}
}
