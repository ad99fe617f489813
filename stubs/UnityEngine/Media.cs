// Stand-in for Unity 4's cameras, lights, renderers, sound and animation. Nothing is drawn or
// heard: each play is written to the log, and animation keeps only which clips play and their
// states.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		// The first enabled camera tagged MainCamera on an active object.
		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.Components(typeof(Camera), true)) if (c.enabled && c.tag == "MainCamera") return c;
				return null;
			}
		}

		float Spread { get { return Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ViewportPointToRay(Vector3 position)
		{
			Vector3 local = new Vector3((position.x * 2 - 1) * Spread * Aspect, (position.y * 2 - 1) * Spread, 1);
			return new Ray(transform.position, transform.rotation * local);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((local.x / (local.z * Spread * Aspect) + 1) / 2 * Screen.width, (local.y / (local.z * Spread) + 1) / 2 * Screen.height, local.z);
		}
	}

	public class Light : Behaviour { }

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float pitch = 1;
		public bool isPlaying { get; private set; }

		static string Name(AudioClip c) { return c != null ? c.name : "nothing"; }

		public void Play()
		{
			isPlaying = true;
			Engine.Write("audio: " + name + " plays " + Name(clip) + (loop ? " (loop)" : ""));
		}
		public void Pause()
		{
			isPlaying = false;
			Engine.Write("audio: " + name + " pauses " + Name(clip));
		}
		public void PlayOneShot(AudioClip oneShot) { Engine.Write("audio: " + name + " plays " + Name(oneShot)); }
		/// <summary>
		/// The volume scale is ignored here; Unity scales the one-shot's volume by it.
		/// </summary>
		public void PlayOneShot(AudioClip oneShot, float volumeScale) { PlayOneShot(oneShot); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Engine.Write("audio: plays " + Name(clip) + " at " + position); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public enum PlayMode { StopSameLayer, StopAll }
	public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

	public class AnimationClip : Object
	{
		public float length = 1;
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1;
		public float length;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		readonly HashSet<string> playing = new HashSet<string>();

		// For the host.
		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { name = newName, length = clip.length }; }

		public AnimationState this[string name] { get { return states.TryGetValue(name, out AnimationState s) ? s : null; } }

		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
		public bool Play(string animation, PlayMode mode)
		{
			if (!states.ContainsKey(animation)) return false;
			playing.Clear();
			playing.Add(animation);
			return true;
		}
		/// <summary>
		/// There is no fade in this stub: the clip takes over at once, while Unity blends over the
		/// fade length.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
		public void Stop(string name) { playing.Remove(name); }
		/// <summary>
		/// A clip stays playing here until Stop or another Play; in Unity a clip with wrap mode
		/// Once stops by itself at its end.
		/// </summary>
		public bool IsPlaying(string name) { return playing.Contains(name); }

		internal override void CopiedFrom(Component original)
		{
			foreach (AnimationState s in ((Animation)original).states.Values)
				states[s.name] = new AnimationState { name = s.name, speed = s.speed, length = s.length, wrapMode = s.wrapMode };
		}
	}
}
