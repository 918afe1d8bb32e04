// Stand-in for the Unity engine's built-in components and assets: Light, AudioSource, Animation,
// WheelCollider, Collision, AudioClip, Font, Sprite. Nothing is drawn or heard; sounds print a line.
using System;

namespace UnityEngine
{
	public enum LightShadows { None, Hard, Soft }

	public class Light : Behaviour
	{
		public LightShadows shadows;
	}

	public class AudioClip : Object { }

	public class Font : Object { }

	public class Sprite : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public AudioClip clip;

		public void Play () => PlayOneShot (clip);

		public void PlayOneShot (AudioClip clip) => Console.WriteLine ("Sound " + clip?.name + " at volume " + volume);
	}

	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play () => isPlaying = true;

		public void Stop () => isPlaying = false;
	}

	public struct WheelHit
	{
		public float sidewaysSlip;
	}

	public class WheelCollider : Component
	{
		// Set by the host, which stands in for the physics.
		public float sidewaysSlip;

		public bool GetGroundHit (out WheelHit hit)
		{
			hit = new WheelHit { sidewaysSlip = sidewaysSlip };
			return true;
		}
	}

	public class Collision { }
}
