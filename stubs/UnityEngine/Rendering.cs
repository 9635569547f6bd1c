// Plain stand-in for the Unity engine: renderers, materials, text meshes, line renderers, particle
// systems and legacy animation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		bool instanced;
		public Material sharedMaterial { get { return shared; } set { shared = value; instanced = false; } }
		public Material material
		{
			get
			{
				if (!instanced && shared != null) { shared = new Material(shared) { name = shared.name + " (Instance)" }; instanced = true; }
				return shared;
			}
			set { shared = value; instanced = false; }
		}
		internal override void AfterCopy() { instanced = false; }

		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				TextMesh text = GetComponent<TextMesh>();
				// Bounds come from the lossy scale, or for a TextMesh from its character count and
				// font size, and not from mesh geometry as in Unity.
				if (text == null) return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
				string[] lines = (text.text ?? "").Split('\n');
				float unit = 0.1f * (text.fontSize == 0 ? 13 : text.fontSize) / 13f;
				return new Bounds(transform.position, new Vector3(lines.Max(l => l.Length) * unit * Math.Abs(s.x), lines.Length * unit * Math.Abs(s.y), 0));
			}
		}
	}
	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		Vector3[] points = new Vector3[2];
		float startWidth = 1, endWidth = 1;
		/// <summary>
		/// Points and widths are only stored; nothing is drawn.
		/// </summary>
		public void SetVertexCount(int count) { Array.Resize(ref points, count); }
		public void SetPosition(int index, Vector3 position) { points[index] = position; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		internal override void AfterCopy() { base.AfterCopy(); points = (Vector3[])points.Clone(); }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public int fontSize;
		public Color color = Color.white;
	}

	public class ParticleSystem : Component
	{
		public float duration = 1;
		public bool enableEmission = true;
		bool playing;
		float time;
		public void Play(bool withChildren)
		{
			// No particles are emitted; playing is only a flag that clears once duration has
			// passed.
			foreach (ParticleSystem p in Family(withChildren)) { p.playing = true; p.time = 0; }
		}
		public bool IsAlive(bool withChildren) { return Family(withChildren).Any(p => p.playing); }
		IEnumerable<ParticleSystem> Family(bool withChildren)
		{
			return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
		}
		internal void Advance(float dt)
		{
			if (!playing) return;
			time += dt;
			if (time >= duration) playing = false;
		}
	}

	public class AnimationClip : Object
	{
		public float length = 1;
	}

	public class AnimationState
	{
		internal AnimationClip clip;
		public string name;
		public float speed = 1, time;
		public bool enabled;
		public float length { get { return clip.length; } }
		internal AnimationState Copy() { return (AnimationState)MemberwiseClone(); }
	}

	public class Animation : Behaviour
	{
		List<AnimationState> states = new List<AnimationState>();

		public void AddClip(AnimationClip clip, string newName)
		{
			states.RemoveAll(s => s.name == newName);
			states.Add(new AnimationState { clip = clip, name = newName });
		}
		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }

		AnimationState Find(string name)
		{
			AnimationState s = this[name];
			if (s == null) Debug.LogWarning("The animation state " + name + " could not be played because it couldn't be found!");
			return s;
		}
		void Start(AnimationState s)
		{
			if (!s.enabled) Engine.Output("Animation: " + gameObject.name + " " + s.name);
			foreach (AnimationState o in states) if (o != s) { o.enabled = false; o.time = 0; }
			s.enabled = true;
			s.time = 0;
		}
		public bool Play(string animation)
		{
			AnimationState s = Find(animation);
			if (s == null) return false;
			Start(s);
			return true;
		}
		public void CrossFade(string animation) { CrossFade(animation, 0.3f); }
		public void CrossFade(string animation, float fadeLength)
		{
			AnimationState s = Find(animation);
			if (s == null) return;
			// fadeLength is ignored: the state switches at once with no blending, unlike Unity's
			// timed cross-fade.
			if (s.enabled) { foreach (AnimationState o in states) if (o != s) o.enabled = false; }
			else Start(s);
		}
		public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0; } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

		internal void Advance(float dt)
		{
			if (!enabled) return;
			foreach (AnimationState s in states)
			{
				if (!s.enabled) continue;
				s.time += dt * s.speed;
				if (s.time >= s.length || s.time < 0) { s.enabled = false; s.time = 0; }
			}
		}
		internal override void AfterCopy() { states = states.Select(s => s.Copy()).ToList(); }
	}
}
