// Stand-in for the Unity engine's input, PlayerPrefs and Resources. The host sets the input for
// each frame; the first touch also acts as mouse button 0, as on a phone. PlayerPrefs live in
// memory for the run; Resources.Load gives a blank placeholder asset named by its path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public enum KeyCode { L, Escape }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		/// <summary>Set by the host each frame.</summary>
		public static readonly List<Touch> touches = new List<Touch>();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && touchCount > 0 && touches[0].phase == TouchPhase.Began; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && touchCount > 0 && touches[0].phase == TouchPhase.Ended; }
		public static bool GetMouseButton(int button) { return button == 0 && touchCount > 0 && touches[0].phase != TouchPhase.Ended; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keys.Contains(key); }
	}

	public static class PlayerPrefs
	{
		public static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Resources
	{
		public static Object Load(string path, Type type)
		{
			Object asset = (Object)Activator.CreateInstance(type);
			asset.name = path;
			return asset;
		}
	}
}
