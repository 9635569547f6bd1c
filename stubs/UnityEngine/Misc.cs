// Plain stand-in for the Unity engine: input, screen, player prefs, WWW, audio and GUI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
		public Touch(int fingerId, Vector2 position, Vector2 deltaPosition, TouchPhase phase)
		{
			this.fingerId = fingerId; this.position = position; this.deltaPosition = deltaPosition; this.phase = phase;
		}
	}

	public static class Input
	{
		static HashSet<KeyCode> next = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), prev = new HashSet<KeyCode>();
		static Vector3 nextMouse, mouse, prevMouse;
		static bool nextButton, button, prevButton;
		static Touch[] nextTouches = new Touch[0], current = new Touch[0];

		public static void SetKey(KeyCode key, bool isHeld) { if (isHeld) next.Add(key); else next.Remove(key); }
		public static void SetMouse(Vector3 position, bool isHeld) { nextMouse = position; nextButton = isHeld; }
		public static void SetTouches(params Touch[] touches) { nextTouches = (Touch[])touches.Clone(); }

		internal static void Advance()
		{
			prev = held; held = new HashSet<KeyCode>(next);
			prevMouse = mouse; mouse = nextMouse;
			prevButton = button; button = nextButton;
			current = nextTouches;
		}
		internal static void Reset()
		{
			next.Clear(); held.Clear(); prev.Clear();
			nextMouse = mouse = prevMouse = Vector3.zero;
			nextButton = button = prevButton = false;
			nextTouches = current = new Touch[0];
		}

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !prev.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !held.Contains(key) && prev.Contains(key); }
		public static Vector3 mousePosition { get { return mouse; } }
		/// <summary>
		/// Only button 0 is tracked, so the right and middle buttons never report down or up here,
		/// unlike Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int b) { return b == 0 && button && !prevButton; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && !button && prevButton; }
		/// <summary>
		/// Only the name Fire1 answers, and it is tied to the left mouse button alone, whereas
		/// Unity maps buttons through its input settings.
		/// </summary>
		public static bool GetButton(string name) { return name == "Fire1" && button; }
		public static bool GetButtonDown(string name) { return name == "Fire1" && GetMouseButtonDown(0); }
		public static bool GetButtonUp(string name) { return name == "Fire1" && GetMouseButtonUp(0); }
		public static float GetAxis(string name)
		{
			if (name == "Mouse X") return (mouse.x - prevMouse.x) * 0.1f;
			if (name == "Mouse Y") return (mouse.y - prevMouse.y) * 0.1f;
			return 0;
		}
		public static int touchCount { get { return current.Length; } }
		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static Touch GetTouch(int index) { return current[index]; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 800;
		public static int height { get; private set; } = 480;
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string path;
		static readonly CultureInfo C = CultureInfo.InvariantCulture;

		// File format: one entry a line, "i|f|s <tab> key <tab> value", with \\, \t, \n escaped.
		public static void Open(string file)
		{
			values.Clear();
			path = file;
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string k = Unescape(p[1]), v = Unescape(p[2]);
				if (p[0] == "i") values[k] = int.Parse(v, C);
				else if (p[0] == "f") values[k] = float.Parse(v, C);
				else values[k] = v;
			}
		}
		public static void Save()
		{
			if (path == null) return;
			File.WriteAllLines(path, values.Select(e => (e.Value is int ? "i" : e.Value is float ? "f" : "s") + "\t" + Escape(e.Key) + "\t"
				+ Escape(e.Value is float ? ((float)e.Value).ToString("R", C) : Convert.ToString(e.Value, C))));
		}
		internal static void Reset() { values.Clear(); path = null; }
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value ?? ""; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
	}

	public sealed class WWW : YieldInstruction
	{
		public string text { get; private set; }
		public string error { get; private set; }

		// A real GET, done at once (5 s timeout), through $http_proxy when it is set.
		public WWW(string url)
		{
			string proxy = Environment.GetEnvironmentVariable("http_proxy");
			HttpClientHandler handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy) };
			if (handler.UseProxy) handler.Proxy = new WebProxy(proxy);
			try
			{
				// The request finishes inside the constructor, so text and error are set before a
				// caller can yield on it; Unity's WWW downloads in the background instead.
				using (HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(5) })
				using (HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult())
				{
					text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				text = "";
				error = e is TaskCanceledException ? "Request timeout" : e.Message;
			}
		}
	}

	public class AudioClip : Object { }

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			// Plays no audio, unlike Unity; it only writes a line with the clip name and the
			// listener volume.
			if (clip != null && enabled && gameObject.activeInHierarchy)
				Engine.Output("Sound: " + clip.name + " (volume " + Fmt.G(AudioListener.volume) + ")");
		}
	}

	public static class GUI
	{
		/// <summary>
		/// Draws nothing, unlike Unity, which draws the label during OnGUI.
		/// </summary>
		public static void Label(Rect position, string text) { }
	}
}
