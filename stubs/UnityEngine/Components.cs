// Stand-in for Unity's built-in components (colliders, camera, renderer, animator, audio, particles,
// text) and for UnityEngine.UI's Slider and Button: plain state, no rendering, sound or physics
// engine. Only what src/ and start/ call.
using System;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// A box of the given size around the object's position.
	/// </summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		internal bool Overlaps(Collider other)
		{
			Vector3 d = transform.position - other.transform.position;
			return Math.Abs(d.x) * 2 < size.x + other.size.x && Math.Abs(d.y) * 2 < size.y + other.size.y && Math.Abs(d.z) * 2 < size.z + other.size.z;
		}
	}

	/// <summary>
	/// Moves its object and stands it on the ground plane y = 0.
	/// </summary>
	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			transform.position = new Vector3(p.x, Math.Max(p.y, 0), p.z);
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main => Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}

	public class Renderer : Component
	{
		public bool isVisible => gameObject.activeInHierarchy;
	}

	public class Animator : Behaviour
	{
		public string state;

		public void Play(string stateName) => state = stateName;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class TextMesh : Component
	{
		public string text;
	}
}

namespace UnityEngine.UI
{
	public class Slider : Behaviour
	{
		public float value;
	}

	public class Button : Behaviour
	{
		public Action onClick;
	}
}
