// Stand-in for the Unity components that the scripts use: 2D sprites and colliders, the animator,
// audio, particles and the UI text. Playing is a state: nothing is drawn, animated or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public int sortingOrder;
		public bool enabled = true;
	}

	public class Collider2D : Behaviour
	{
		/// <summary>Host's part: the box it covers, centred on its object.</summary>
		public Vector2 size = new Vector2(1, 1);

		public Bounds bounds => new Bounds(transform.position, size);

		public bool OverlapPoint(Vector2 point) =>
			point.x >= bounds.min.x && point.x <= bounds.max.x && point.y >= bounds.min.y && point.y <= bounds.max.y;
	}

	/// <summary>
	/// Plays no curves. The host's scene says which methods the clip of each trigger sends, and under
	/// "" those of the clip that plays when the animator is enabled; they reach the object's scripts
	/// on the next frame if the animator is still enabled and active then.
	/// </summary>
	public class Animator : Behaviour
	{
		public Dictionary<string, string[]> clips = new Dictionary<string, string[]>();
		/// <summary>Host's part: the clip's one curve played here, a turn of the children about the
		/// object, in degrees a second.</summary>
		public float turn;

		public void SetTrigger(string name) => Play(name);

		internal override void Changed()
		{
			if (enabled) Play("");
		}

		void Play(string clip)
		{
			if (clips.TryGetValue(clip, out string[] methods)) Engine.clips.Add((this, methods, Engine.frame));
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		public float volume = 1f;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			if (clip != null) isPlaying = true;
		}

		public void Stop() => isPlaying = false;
	}

	public class ParticleSystem : Component
	{
		/// <summary>Host's part: how long one play lasts, in seconds.</summary>
		public float duration = 1f;
		public bool enableEmission = true;
		float end = float.NegativeInfinity;

		ParticleSystem[] Systems(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };

		public void Play(bool withChildren)
		{
			foreach (ParticleSystem p in Systems(withChildren)) p.end = Time.time + p.duration;
		}

		public bool IsAlive(bool withChildren) => Systems(withChildren).Any(p => Time.time < p.end);
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}
