// Stand-in for the Unity engine: the built-in components and assets that the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public bool isKinematic;
		public Vector3 velocity;
		public float drag;

		// a body with gravity falls, slowed by its drag
		internal void Fall(float dt)
		{
			// Bodies here only fall and slow down; nothing ever collides with them, as Unity's
			// physics would.
			if (isKinematic) return;
			if (useGravity) velocity = velocity + new Vector3(0, -9.81f, 0) * dt;
			velocity = velocity * Mathf.Clamp(1 - drag * dt, 0, 1);
			transform.position = transform.position + velocity * dt;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class Collider2D : Behaviour
	{
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public enum ParticleSystemSimulationSpace { Local, World }

	public class ParticleSystem : Component
	{
		public ParticleSystemSimulationSpace simulationSpace;
		public float startSize = 1;
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		internal string playing;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		public void CrossFade(string animation) => playing = animation;
		public void Stop() => playing = null;
		public bool IsPlaying(string name) => playing == name;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		internal override Component Copy()
		{
			var copy = (Animator)base.Copy();
			copy.bools = new Dictionary<string, bool>(bools);
			return copy;
		}
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
	}

	public class AudioClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	// the speaker: a sound that plays prints "sound CLIPNAME"
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute, loop, playOnAwake = true;
		public float volume = 1;

		void Awake()
		{
			if (playOnAwake && clip) Play();
		}

		public void Play() => PlayOneShot(clip, 1);

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			// volumeScale, volume and loop are ignored here, while Unity scales loudness by volume
			// times volumeScale.
			if (!mute) Console.WriteLine("sound " + clip.name);
		}
	}

	public static class Handheld
	{
		public static void Vibrate() => Console.WriteLine("vibrate");
	}
}
