using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The Unity player in small: starts the game at scene 0, runs frames at Engine.FrameStep and
/// feeds the scripts the input that each command describes.
/// </summary>
public static class Player
{
	/// <summary>PlayerPrefs keys the scripts use (ListWeaponSwitch adds "1", "2", ...).</summary>
	static readonly string[] prefKeys = { "CoinEarned", "HighScore", "WeaponSaved", "ItemAdded", "StringKey", "IntKey", "FloatKey" };

	public static void Start(string prefsPath)
	{
		Engine.Reset();
		PlayerPrefs.Open(prefsPath);
		Screen.SetResolution(800, 480, true);
		Scenes.Register();
		Application.LoadLevel(0);
		// Scene 0 leads on to the home menu by itself.
		for (int i = 0; i < 10 && Application.loadedLevel == 0; i++)
			Engine.Frame();
	}

	/// <summary>Runs one command (at least one frame); false on quit.</summary>
	public static bool Command(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		string name = words.Length > 0 ? words[0].ToLowerInvariant() : "";
		float[] n = new float[words.Length];
		bool numbers = true;
		for (int i = name == "hold" ? 2 : 1; i < words.Length; i++)
			numbers &= float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i]);
		int count = words.Length - 1;
		KeyCode key = KeyCode.None;
		bool keyed = (name == "key" && count == 1 || name == "hold" && count == 2 && numbers)
			&& Enum.TryParse(words[1], true, out key) && Enum.IsDefined(typeof(KeyCode), key);
		if (name == "quit")
			return false;
		else if (name == "click" && count >= 1)
			Click(line.Trim().Substring(words[0].Length).Trim());
		else if (name == "tap" && count == 2 && numbers)
			Press(new Vector3(n[1], n[2], 0));
		else if (name == "touch" && count == 2 && numbers)
		{
			Vector2 at = new Vector2(n[1], n[2]);
			TouchAt(at, TouchPhase.Began, Vector2.zero);
			TouchAt(at, TouchPhase.Ended, Vector2.zero);
		}
		else if (name == "swipe" && count == 5 && numbers)
			Swipe(new Vector2(n[1], n[2]), new Vector2(n[3], n[4]), n[5]);
		else if (name == "drag" && count == 5 && numbers)
			Drag(new Vector3(n[1], n[2], 0), new Vector3(n[3], n[4], 0), n[5]);
		else if (keyed)
		{
			Input.SetKey(key, true);
			Frames(name == "key" ? 1 : Steps(n[2]));
			Input.SetKey(key, false);
			Engine.Frame();
		}
		else if (name == "wait" && count == 1 && numbers)
			Frames(Steps(n[1]));
		else if (name == "load" && count == 1 && numbers)
		{
			// The load happens at the end of one frame; the next one starts the new scene.
			Application.LoadLevel((int)n[1]);
			Frames(2);
		}
		else if (name == "show" && count == 0)
		{
			Engine.Frame();
			Show();
		}
		else
		{
			Engine.Output("unknown command: " + line.Trim());
			Engine.Frame();
		}
		return true;
	}

	static string Number(float value) { return value.ToString("0.###", CultureInfo.InvariantCulture); }

	static int Steps(float seconds)
	{
		return Math.Max(1, (int)Math.Round(seconds / Engine.FrameStep));
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	/// <summary>Mouse moved to the point, pressed there for one frame, released the next.</summary>
	static void Press(Vector3 at)
	{
		Input.SetMouse(at, false);
		Engine.Frame();
		Input.SetMouse(at, true);
		Engine.Frame();
		Input.SetMouse(at, false);
		Engine.Frame();
	}

	/// <summary>One frame with one touch in this phase (none after it ends); the mouse follows it, as on a phone.</summary>
	static void TouchAt(Vector2 at, TouchPhase phase, Vector2 delta)
	{
		Input.SetTouches(new Touch(0, at, delta, phase));
		Input.SetMouse(at, false);
		Engine.Frame();
		if (phase == TouchPhase.Ended)
			Input.SetTouches();
	}

	static void Swipe(Vector2 from, Vector2 to, float seconds)
	{
		int steps = Steps(seconds);
		Vector2 delta = (to - from) / steps;
		TouchAt(from, TouchPhase.Began, Vector2.zero);
		for (int i = 1; i <= steps; i++)
			TouchAt(from + delta * i, TouchPhase.Moved, delta);
		TouchAt(to, TouchPhase.Ended, Vector2.zero);
	}

	static void Drag(Vector3 from, Vector3 to, float seconds)
	{
		int steps = Steps(seconds);
		Input.SetMouse(from, false);
		Engine.Frame();
		for (int i = 0; i <= steps; i++)
		{
			Input.SetMouse(Vector3.Lerp(from, to, (float)i / steps), true);
			Engine.Frame();
		}
		Input.SetMouse(to, false);
		Engine.Frame();
	}

	/// <summary>A press on the named object, through the highest enabled camera that has it on screen.</summary>
	static void Click(string target)
	{
		foreach (GameObject go in Engine.Objects)
		{
			Collider collider = go.GetComponent<Collider>();
			Vector3? at = collider != null && collider.enabled && go.name == target ? OnScreen(go) : null;
			if (at.HasValue)
			{
				Press(new Vector3(at.Value.x, at.Value.y, 0));
				return;
			}
		}
		Engine.Output("no clickable " + target);
		Engine.Frame();
	}

	/// <summary>Where an active object shows through the highest enabled camera that has it on screen; null if none does.</summary>
	static Vector3? OnScreen(GameObject go)
	{
		if (!go.activeInHierarchy)
			return null;
		IEnumerable<Camera> cameras = Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>())
			.Where(c => c != null && c.enabled).OrderByDescending(c => c.depth);
		foreach (Camera camera in cameras)
		{
			Vector3 at = camera.WorldToScreenPoint(go.transform.position);
			if (at.z > 0 && at.x >= 0 && at.x <= Screen.width && at.y >= 0 && at.y <= Screen.height)
				return at;
		}
		return null;
	}

	/// <summary>What the screen holds: scene, visible texts, clickable objects, pictures, volume and saved prefs.</summary>
	static void Show()
	{
		Engine.Output("scene " + Application.loadedLevel + " " + Application.loadedLevelName);
		List<string> buttons = new List<string>(), pictures = new List<string>();
		foreach (GameObject go in Engine.Objects.Where(g => g.activeInHierarchy))
		{
			TextMesh text = go.GetComponent<TextMesh>();
			Renderer renderer = go.GetComponent<Renderer>();
			if (text != null && renderer != null && renderer.enabled)
				Engine.Output("text " + go.name + ": " + (text.text ?? "").Replace("\n", "\\n"));
			Collider collider = go.GetComponent<Collider>();
			if (collider != null && collider.enabled && !collider.isTrigger)
				buttons.Add(go.name);
			if (text == null && renderer != null && renderer.enabled && OnScreen(go).HasValue)
				pictures.Add("picture " + go.name + " " + (renderer.sharedMaterial != null ? renderer.sharedMaterial.name : "-") + " "
					+ Number(go.transform.localScale.x) + " " + Number(go.transform.localScale.y));
		}
		foreach (string button in buttons.OrderBy(b => b, StringComparer.Ordinal))
			Engine.Output("button " + button);
		foreach (string picture in pictures.OrderBy(p => p, StringComparer.Ordinal))
			Engine.Output(picture);
		Engine.Output("volume " + AudioListener.volume.ToString(CultureInfo.InvariantCulture));
		List<string> keys = new List<string>(prefKeys);
		for (int i = 1; PlayerPrefs.HasKey(i.ToString()); i++)
			keys.Add(i.ToString());
		foreach (string key in keys.Where(PlayerPrefs.HasKey))
		{
			string value = PlayerPrefs.GetString(key, null);
			if (value == null)
				value = PlayerPrefs.GetInt(key, int.MinValue) != int.MinValue ? PlayerPrefs.GetInt(key).ToString(CultureInfo.InvariantCulture)
					: PlayerPrefs.GetFloat(key).ToString(CultureInfo.InvariantCulture);
			Engine.Output("pref " + key + " = " + value);
		}
	}
}

static class Program
{
	/// <summary>Plays from scene 0 with the prefs file of args[0] (default game.prefs), one command a line.</summary>
	static void Main(string[] args)
	{
		Player.Start(args.Length > 0 ? args[0] : "game.prefs");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0)
				continue;
			Engine.Output("> " + line.Trim());
			if (!Player.Command(line))
				break;
		}
		PlayerPrefs.Save();
	}
}
