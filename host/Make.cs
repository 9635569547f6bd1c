using UnityEngine;

/// <summary>
/// Shortcuts for the scene builders: what a Unity scene file would hold, made in code.
/// Art is blank: materials and clips are named placeholders.
/// </summary>
static class Make
{
	/// <summary>An object under parent (or a root) at a local position.</summary>
	public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>A picture: an object with a blank renderer and no collider.</summary>
	public static GameObject Picture(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = Obj(name, parent, x, y, z);
		go.AddComponent<MeshRenderer>().material = Mat(name);
		return go;
	}

	/// <summary>A clickable object: a blank renderer and a box collider of its scale.</summary>
	public static GameObject Button(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = Picture(name, parent, x, y, z);
		go.AddComponent<BoxCollider>();
		return go;
	}

	/// <summary>A text mesh with a renderer.</summary>
	public static TextMesh Text(string name, Transform parent = null, string text = "", float x = 0, float y = 0, float z = 0)
	{
		GameObject go = Obj(name, parent, x, y, z);
		go.AddComponent<MeshRenderer>();
		TextMesh mesh = go.AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	/// <summary>A camera object; tag it MainCamera to make it Camera.main.</summary>
	public static Camera Camera(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = null)
	{
		GameObject go = Obj(name, parent, x, y, z);
		if (tag != null)
			go.tag = tag;
		return go.AddComponent<Camera>();
	}

	public static Material Mat(string name)
	{
		Material material = new Material();
		material.name = name;
		return material;
	}

	public static AudioClip Clip(string name)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}

	/// <summary>An Animation holding the named states (each one second long).</summary>
	public static Animation Anim(GameObject go, params string[] states)
	{
		Animation animation = go.AddComponent<Animation>();
		foreach (string state in states)
		{
			AnimationClip clip = new AnimationClip();
			clip.name = state;
			animation.AddClip(clip, state);
		}
		return animation;
	}
}
