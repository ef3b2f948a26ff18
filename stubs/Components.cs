// Stand-in for Unity's engine (UnityEngine): animation, sound, camera and renderer components.
// No renderer and no sound device: what they would show or play is kept as plain data.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationClip : Object
	{
		public WrapMode wrapMode;
		public float length;
	}

	public class AnimationState
	{
		public string name;
		public int layer;
		public float speed = 1;
		public WrapMode wrapMode;
		public float time;
		internal float length;
		internal bool playing;
		internal AnimationState Copy() => (AnimationState)MemberwiseClone();
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		internal override void Cloned() => states = states.ToDictionary(s => s.Key, s => s.Value.Copy());

		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;
		internal IEnumerable<string> Playing => states.Values.Where(s => s.playing).Select(s => s.name);

		public void AddClip(AnimationClip clip, string newName) =>
			states[newName] = new AnimationState { name = newName, length = clip.length, wrapMode = clip.wrapMode };

		public bool Play(string name, PlayMode mode = PlayMode.StopSameLayer)
		{
			AnimationState state = this[name];
			if (state == null)
				return false;
			foreach (AnimationState other in states.Values)
				if (other != state && (mode == PlayMode.StopAll || other.layer == state.layer))
					other.playing = false;
			if (!state.playing)
			{
				state.playing = true;
				state.time = 0;
			}
			return true;
		}

		public void CrossFade(string name, float fadeLength, PlayMode mode) => Play(name, mode);

		public void Stop(string name)
		{
			if (this[name] != null)
				this[name].playing = false;
		}

		public bool IsPlaying(string name) => this[name]?.playing == true;

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState s in states.Values.Where(s => s.playing))
			{
				s.time += deltaTime * s.speed;
				bool repeats = s.wrapMode == WrapMode.Loop || s.wrapMode == WrapMode.PingPong || s.wrapMode == WrapMode.ClampForever;
				if (!repeats && s.time >= s.length)
					s.playing = false;
			}
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		public void SetInteger(string name, int value) => integers[name] = value;
		public int GetInteger(string name) => integers.TryGetValue(name, out int v) ? v : 0;
	}

	public class AudioClip : Object { }

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Host.Play(clip);
		public void Stop() { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Host.Play(clip);
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main => Host.Active().Where(o => o.tag == "MainCamera")
			.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		/// <summary>
		/// The ray from the camera through a point of its view: (0, 0) bottom left, (1, 1) top right.
		/// </summary>
		public Ray ViewportPointToRay(Vector3 p)
		{
			float t = (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2), aspect = (float)Screen.width / Screen.height;
			return new Ray(transform.position, transform.rotation * new Vector3((2 * p.x - 1) * t * aspect, (2 * p.y - 1) * t, 1));
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		Material own;
		public bool enabled = true;
		public Material material { get => own ?? (own = new Material()); set => own = value; }
		internal override void Cloned() => own = own == null ? null : new Material { color = own.color };
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class TrailRenderer : Renderer
	{
		public float time = 5;
	}

	public class Texture : Object { }
}
