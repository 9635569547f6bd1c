// Plain stand-in for the Unity engine: the player loop (frames, scenes, messages, coroutines, invokes,
// Instantiate/Destroy) and the host-facing Engine class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static float FrameStep = 0.02f;
		public static Action<string> Output = Console.WriteLine;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static bool building, inFrame, endPhase;
		internal static int pendingLoad = -1;
		internal static AsyncOperation pendingAsync;

		internal class Invocation { public MonoBehaviour owner; public string method; public float due, rate; public bool repeat; }

		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		public static void RegisterScene(int index, string name, Action build) { scenes[index] = new KeyValuePair<string, Action>(name, build); }

		internal static int SceneIndex(string name)
		{
			foreach (var s in scenes) if (s.Value.Key == name) return s.Key;
			return -1;
		}

		public static void Reset()
		{
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			objects.Clear(); behaviours.Clear(); routines.Clear(); invokes.Clear(); destroys.Clear();
			pendingLoad = -1; pendingAsync = null;
			Time.Reset();
			Input.Reset();
			Physics.Reset();
			AudioListener.volume = 1;
			PlayerPrefs.Reset();
			Random.rng = new System.Random(0);
			Application.loadedLevel = 0; Application.loadedLevelName = "";
		}

		public static void Frame()
		{
			inFrame = true;
			try
			{
				Time.Advance();
				Input.Advance();
				Physics.MouseEvents();
				foreach (MonoBehaviour b in behaviours.ToArray())
					if (b.live && !b.started && !b.destroyed) { b.started = true; Call(b, "Start"); }
				NavMeshAgent.WalkAll();
				Physics.TriggerChecks();
				foreach (MonoBehaviour b in behaviours.ToArray())
					if (b.live && b.started && !b.destroyed) Call(b, "Update");
				RunRoutines(false);
				RunInvokes();
				foreach (GameObject go in objects.ToArray())
					if (go.activeInHierarchy)
						foreach (Component c in go.components.ToArray())
						{
							if (c is Animation) ((Animation)c).Advance(Time.deltaTime);
							else if (c is ParticleSystem) ((ParticleSystem)c).Advance(Time.deltaTime);
						}
				foreach (MonoBehaviour b in behaviours.ToArray())
					if (b.live && b.started && !b.destroyed) Call(b, "LateUpdate");
				endPhase = true;
				RunRoutines(true);
				endPhase = false;
				foreach (var d in destroys.ToArray())
					if (d.Value <= Time.time) { destroys.Remove(d); DestroyNow(d.Key); }
				if (pendingLoad >= 0) Load(pendingLoad, null);
				else if (pendingAsync != null)
				{
					// An async load here finishes on the fifth frame after the request, and
					// progress rises by 0.225 per frame (0.225, 0.45, 0.675, 0.9, then 1 with
					// isDone set); in Unity the timing follows the real loading work.
					if (++pendingAsync.frames >= 5) Load(pendingAsync.level, pendingAsync);
					else pendingAsync.progress = 0.225f * pendingAsync.frames;
				}
			}
			finally { inFrame = false; endPhase = false; }
		}

		static void Load(int index, AsyncOperation op)
		{
			pendingLoad = -1; pendingAsync = null;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keep) DestroyNow(go);
			destroys.RemoveAll(d => !d.Key);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			building = true;
			try { scenes[index].Value(); }
			catch (Exception e) { Output("Exception: " + e.GetType().Name + ": " + e.Message + " (in scene " + index + ")"); }
			finally { building = false; }
			foreach (GameObject go in objects.ToArray()) Sync(go, false);
			if (op != null) { op.progress = 1; op.isDone = true; }
			Output("Scene " + index + " " + Application.loadedLevelName + " loaded");
		}

		// Brings the behaviours of go (and below) in line with their active/enabled state.
		internal static void Sync(GameObject go) { Sync(go, true); }
		static void Sync(GameObject go, bool subtree)
		{
			if (building) return;
			foreach (GameObject g in subtree ? go.transform.Subtree() : new List<GameObject> { go })
			{
				if (g.destroyed) continue;
				if (!g.activeInHierarchy) StopRoutines(c => c.owner.gameObject == g);
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour) Refresh((MonoBehaviour)c);
			}
		}

		internal static void Refresh(MonoBehaviour b)
		{
			if (building || b.destroyed) return;
			bool active = b.gameObject.activeInHierarchy;
			if (active && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
			bool want = b.gameObject.activeInHierarchy && b.enabled && !b.destroyed && b.awoken;
			if (want && !b.live) { b.live = true; Call(b, "OnEnable"); }
			else if (!want && b.live) { b.live = false; Call(b, "OnDisable"); }
		}

		// ---- script calls ----
		internal static MethodInfo FindMethod(Type type, string name, bool withArg)
		{
			string key = type.FullName + "." + name + "/" + withArg;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
			{
				var ms = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition).ToList();
				found = ms.FirstOrDefault(m => m.GetParameters().Length == (withArg ? 1 : 0)) ?? ms.FirstOrDefault();
			}
			methods[key] = found;
			return found;
		}

		internal static object Convert(object value, Type type)
		{
			if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value)) return value;
			return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		internal static void LogException(Exception e, string where)
		{
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Output("Exception: " + e.GetType().Name + ": " + e.Message + " (in " + where + ")");
		}

		// Calls a method of the behaviour by name; false when it has none.
		internal static bool Call(MonoBehaviour b, string name, bool withArg = false, object arg = null)
		{
			MethodInfo m = FindMethod(b.GetType(), name, withArg);
			if (m == null) return false;
			try
			{
				object[] args = m.GetParameters().Length == 0 ? null : new[] { Convert(arg, m.GetParameters()[0].ParameterType) };
				object r = m.Invoke(b, args);
				if (r is IEnumerator) StartRoutine(b, (IEnumerator)r, name);
			}
			catch (Exception e) { LogException(e, b.GetType().Name + "." + name); }
			return true;
		}

		internal static void Message(IEnumerable<GameObject> targets, string name, bool withArg, object arg, SendMessageOptions options)
		{
			bool any = false;
			foreach (GameObject go in targets.ToList())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed && Call((MonoBehaviour)c, name, withArg, arg)) any = true;
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// ---- coroutines ----
		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			if (method == null)
			{
				string n = routine.GetType().Name;
				method = n.StartsWith("<") && n.IndexOf('>') > 0 ? n.Substring(1, n.IndexOf('>') - 1) : n;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine, method = method };
			routines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { LogException(e, c.owner.GetType().Name + "." + c.method); more = false; }
			if (!more) { c.done = true; routines.Remove(c); return; }
			object y = c.routine.Current;
			c.wait = y;
			c.frame = Time.frameCount + 1;
			if (y is WaitForSeconds) c.until = Time.time + ((WaitForSeconds)y).seconds;
			else if (y is WaitForEndOfFrame) c.frame = inFrame && !endPhase ? Time.frameCount : Time.frameCount + 1;
			else if (y is IEnumerator) c.wait = StartRoutine(c.owner, (IEnumerator)y, c.method);
		}

		static bool Ready(Coroutine c)
		{
			object w = c.wait;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (Time.frameCount < c.frame) return false;
			if (w is WaitForSeconds) return Time.time >= c.until;
			return true;
		}

		static void RunRoutines(bool endOfFrame)
		{
			foreach (Coroutine c in routines.ToArray())
			{
				if (c.done || !routines.Contains(c) || (c.wait is WaitForEndOfFrame) != endOfFrame) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; routines.Remove(c); continue; }
				if (Ready(c)) Step(c);
			}
		}

		internal static void StopRoutines(Predicate<Coroutine> which)
		{
			foreach (Coroutine c in routines.Where(c => which(c)).ToList()) { c.done = true; routines.Remove(c); }
		}

		static void RunInvokes()
		{
			if (Time.timeScale == 0) return;
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i)) continue;
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (Time.time < i.due) continue;
				if (!i.repeat) invokes.Remove(i);
				else i.due = i.rate > 0 ? i.due + i.rate : Time.time;
				if (!Call(i.owner, i.method)) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
			}
		}

		// ---- destroy ----
		internal static void DestroyNow(Object o)
		{
			if (!o) return;
			GameObject g = o as GameObject;
			if (g != null)
			{
				List<GameObject> all = g.transform.Subtree();
				List<MonoBehaviour> bs = all.SelectMany(x => x.components.OfType<MonoBehaviour>()).ToList();
				// Unity also sends OnDestroy to each behaviour it destroys; this stub sends only
				// OnDisable, and only to behaviours that are live, so OnDestroy is never called.
				foreach (MonoBehaviour b in bs) if (b.live) { b.live = false; Call(b, "OnDisable"); }
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				foreach (GameObject x in all)
				{
					x.destroyed = true;
					foreach (Component c in x.components) Forget(c);
					objects.Remove(x);
				}
				return;
			}
			Component comp = o as Component;
			if (comp is Transform) { Debug.LogError("Destroying the transform component is not permitted."); return; }
			if (comp is MonoBehaviour)
			{
				MonoBehaviour b = (MonoBehaviour)comp;
				if (b.live) { b.live = false; Call(b, "OnDisable"); }
			}
			if (comp != null) { comp.gameObject.components.Remove(comp); Forget(comp); }
			o.destroyed = true;
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null) return;
			behaviours.Remove(b);
			invokes.RemoveAll(i => i.owner == (object)b);
			StopRoutines(r => r.owner == b);
		}

		// ---- instantiate ----
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = CopyTree(src, null, map);
			copy.transform.position = position ?? src.transform.position;
			copy.transform.rotation = rotation ?? src.transform.rotation;
			copy.name = src.name + "(Clone)";
			foreach (var pair in map)
			{
				Component from = pair.Key as Component;
				if (from == null || from is Transform) continue;
				CopyFields(from, (Component)pair.Value, map);
				((Component)pair.Value).AfterCopy();
			}
			if (!building) foreach (GameObject go in copy.transform.Subtree()) Sync(go, false);
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name) { tag = src.tag };
			go.activeField = src.activeField;
			map[src] = go;
			map[src.transform] = go.transform;
			if (parent != null) { go.transform.parent = parent; }
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		/// <summary>
		/// Unity's Instantiate copies only serialized fields; this stub copies every instance field
		/// declared from the component's own type down to Component, private or not, skipping only
		/// fields declared on MonoBehaviour itself. Referenced objects stay shared unless the map
		/// remaps them to their copies, and array and List&lt;&gt; fields get fresh copies with
		/// their elements remapped.
		/// </summary>
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (t == typeof(MonoBehaviour)) continue;
					object v = f.GetValue(from);
					if (v is Object) { object m; if (map.TryGetValue(v, out m)) v = m; }
					else if (v is Array)
					{
						Array a = (Array)((Array)v).Clone();
						if (a.Rank == 1) for (int i = 0; i < a.Length; i++) { object e = a.GetValue(i), m; if (e != null && map.TryGetValue(e, out m)) a.SetValue(m, i); }
						v = a;
					}
					else if (v is IList && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
					{
						IList l = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in (IList)v) { object m; l.Add(e != null && map.TryGetValue(e, out m) ? m : e); }
						v = l;
					}
					f.SetValue(to, v);
				}
		}
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal object wait;
		internal int frame;
		internal float until;
		internal bool done;
	}
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public class AsyncOperation : YieldInstruction
	{
		internal int level, frames;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1;
		internal static void Advance()
		{
			// deltaTime is always the fixed Engine.FrameStep times timeScale (0.02 at scale 1),
			// and realtimeSinceStartup grows by FrameStep each frame, whereas Unity measures real
			// elapsed time for both.
			deltaTime = Engine.FrameStep * timeScale;
			time += deltaTime;
			realtimeSinceStartup += Engine.FrameStep;
			frameCount++;
		}
		internal static void Reset() { deltaTime = time = realtimeSinceStartup = 0; frameCount = 0; timeScale = 1; }
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Never assigned, so it always reads RuntimePlatform.LinuxPlayer, the enum's first value;
		/// Unity reports the platform that is actually running.
		/// </summary>
		public static RuntimePlatform platform { get; }
		public static void LoadLevel(int index) { if (Known(index)) Engine.pendingLoad = index; }
		public static void LoadLevel(string name) { LoadLevel(Engine.SceneIndex(name)); }
		public static AsyncOperation LoadLevelAsync(int index)
		{
			AsyncOperation op = new AsyncOperation { level = index };
			if (Known(index)) Engine.pendingAsync = op;
			return op;
		}
		public static AsyncOperation LoadLevelAsync(string name) { return LoadLevelAsync(Engine.SceneIndex(name)); }
		static bool Known(int index)
		{
			if (Engine.scenes.ContainsKey(index)) return true;
			Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
			return false;
		}
		/// <summary>
		/// Only writes the URL to Engine.Output, whereas Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) { Engine.Output("OpenURL: " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Output(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Engine.Output("Warning: " + message); }
		public static void LogError(object message) { Engine.Output("Error: " + message); }
		/// <summary>
		/// Empty, as is DrawRay: Unity draws these lines in the Scene view, but this stub draws
		/// nothing.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
