// Stand-in for the Unity engine: the built-in components that the scripts use.
// There is no sound device, screen or GPU: sounds are printed, lights, particles, animations and
// textures are plain state, colliders are boxes along the world axes.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public void PlayOneShot(AudioClip clip) => Engine.Print("sound " + clip?.name + " on " + name);
		public void Stop() => Engine.Print("stop " + clip?.name + " on " + name);
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.Print("sound " + clip?.name + " at " + position);
	}

	public class Light : Behaviour { }

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class Material
	{
		public readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string name, Vector2 offset) => offsets[name] = offset;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;
		/// <summary>
		/// An unknown name creates a state here, whereas Unity gives null.
		/// </summary>
		public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : states[name] = new AnimationState();
		public void CrossFade(string animation, float fadeLength = 0.3f) => playing = animation;
	}

	public class Collider : Component
	{
		public Vector3 center, size = Vector3.one;
		public bool isTrigger;
		/// <summary>
		/// Bounds use size and center only; unlike Unity's box, this one does not grow with the
		/// transform's scale.
		/// </summary>
		internal Vector3 min => transform.position + center - size / 2;
		internal Vector3 max => transform.position + center + size / 2;
		internal bool Overlaps(Collider other) => Across(other) && min.y < other.max.y && other.min.y < max.y;
		internal bool Across(Collider other) => min.x < other.max.x && other.min.x < max.x && min.z < other.max.z && other.min.z < max.z;
	}

	public class BoxCollider : Collider { }

	public class CharacterController : Collider
	{
		// Moves, then comes to rest on top of a solid collider that it would fall into.
		public void Move(Vector3 motion)
		{
			float bottom = min.y;
			transform.position += motion;
			foreach (var ground in Engine.Active<Collider>().ToList())
				if (!ground.isTrigger && ground != this && ground.max.y <= bottom + 0.01f && min.y < ground.max.y && Across(ground))
					transform.position += new Vector3(0, ground.max.y - min.y, 0);
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main => Engine.Active<Camera>().FirstOrDefault(camera => camera.enabled && camera.tag == "MainCamera");
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		/// <summary>
		/// Tests pixelInset alone; Unity also places the texture by its transform.
		/// </summary>
		public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);
	}

	public class GUIText : Behaviour
	{
		public string text;
	}
}
