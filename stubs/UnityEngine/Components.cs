// Stand-in for the Unity engine (not Unity's code): physics bodies (gravity only), animation and
// sound components. Nothing is drawn or heard; sounds keep their timing.
namespace UnityEngine
{
	/// <summary>With useGravity on, the engine makes it fall each frame.</summary>
	public class Rigidbody : Component
	{
		public bool useGravity { get; set; } = true;
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
	}

	public class Collision
	{
	}

	public enum PlayMode { StopSameLayer, StopAll }

	public class Animation : Behaviour
	{
		/// <summary>The clip last played.</summary>
		public string clip { get; private set; }

		public void Play(string animation) { clip = animation; }
		public void Play(string animation, PlayMode mode) { clip = animation; }
	}

	public class Animator : Behaviour
	{
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		float playedAt = float.MinValue;
		public AudioClip clip { get; set; }
		public bool playOnAwake { get; set; } = true;

		/// <summary>True for the clip's length after Play.</summary>
		public bool isPlaying { get { return clip != null && Engine.realTime < playedAt + clip.length; } }

		public void Play() { playedAt = Engine.realTime; }
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1f;
	}
}
