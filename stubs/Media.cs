// Stand-in for the Unity engine's assets, audio and animation, and for the phone's Java plug-ins.
// Assets are blank placeholders; playing a sound prints the clip's name; an animation state moves
// by deltaTime x speed, calls its events' functions as the playhead passes them, and stops at
// either end. The Java plug-ins (exit dialog, mail composer) print class, method and arguments.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public enum AudioRolloffMode { Linear }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true, loop;
		public float volume = 1f, pitch = 1f;
		public AudioRolloffMode rolloffMode;
		float startsAt = float.MaxValue;

		public bool isPlaying { get { return Time.time >= startsAt; } }
		public void PlayDelayed(float delay) { startsAt = Time.time + delay; Debug.Log("Sound: " + clip.name + " (in " + delay + " s)"); }
		public void Stop() { startsAt = float.MaxValue; }
		public void PlayOneShot(AudioClip oneShot) { Debug.Log("Sound: " + oneShot.name); }
	}

	public class AnimationState
	{
		public float speed = 1f, time;
		internal float length;
		internal bool playing;
		internal KeyValuePair<float, string>[] events;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] { get { return states.TryGetValue(name, out AnimationState state) ? state : null; } }
		public bool isPlaying { get { return states.Values.Any(s => s.playing); } }

		/// <summary>The scene's clip: its length and its events, each a time and a function.</summary>
		public void AddClip(string name, float length, params KeyValuePair<float, string>[] events)
		{
			states[name] = new AnimationState { length = length, events = events };
		}

		public void Play(string name)
		{
			if (!states.ContainsKey(name))
			{
				Debug.LogError("The animation state " + name + " could not be played because it couldn't be found!");
				return;
			}
			foreach (AnimationState other in states.Values.Where(s => s != states[name]))
			{
				other.playing = false;
				other.time = 0;
			}
			states[name].playing = true;
			Debug.Log("Animation: " + this.name + " plays " + name);
		}

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState state in states.Values.Where(s => s.playing).ToList())
			{
				float from = state.time;
				state.time += deltaTime * state.speed;
				bool forward = state.speed >= 0;
				foreach (KeyValuePair<float, string> e in state.events)
					if (forward ? from < e.Key && e.Key <= state.time : state.time <= e.Key && e.Key < from)
						gameObject.SendMessage(e.Value);
				if (forward ? state.time >= state.length : state.time <= 0)
				{
					state.playing = false;
					state.time = 0;
				}
			}
		}
	}

	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public void Call(string methodName, params object[] args) { Debug.Log("Java " + className + "." + methodName + "(" + string.Join(", ", args) + ")"); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T CallStatic<T>(string methodName, params object[] args) where T : AndroidJavaObject
		{
			Debug.Log("Java static " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
			return (T)new AndroidJavaObject(className);
		}
	}
}
