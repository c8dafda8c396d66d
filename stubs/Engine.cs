// Stand-in for the Unity engine's core (objects, components, scripts, the frame loop, scenes, time
// and the log). Unity is a host program and is not rebuilt: this is a plain stand-in, driven frame
// by frame by the host (the player), that lets the game's scripts run unchanged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Unity's Destroy waits until the end of the current frame. This one removes the
		/// component, or the object and its children, at once.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is Component component)
				component.gameObject.components.Remove(component);
			else if (obj is GameObject go)
				Engine.DestroyObject(go);
			obj.destroyed = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		/// <summary>
		/// Unity throws when a tag not defined in the project is assigned; this plain field takes
		/// any string.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public T[] GetComponents<T>() where T : class { return components.OfType<T>().ToArray(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			Engine.Call(component, "Awake");
			return component;
		}

		/// <summary>Calls the method on every script of this object, as Unity does.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
			{
				foreach (MethodInfo method in script.GetType().GetMethods(Engine.AnyInstance).Where(m => m.Name == methodName))
				{
					ParameterInfo[] parameters = method.GetParameters();
					received = true;
					if (parameters.Length == 0)
						Engine.Invoke(script, method, new object[0]);
					else if (parameters.Length == 1 && (value == null ? !parameters[0].ParameterType.IsValueType : parameters[0].ParameterType.IsInstanceOfType(value)))
						Engine.Invoke(script, method, new[] { value });
					else
						Debug.LogError("Failed to call function " + methodName + " of class " + script.GetType().Name + ": it takes " + string.Join(", ", parameters.Select(p => p.ParameterType.Name)) + ", not " + (value == null ? "null" : value.GetType().Name));
				}
			}
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Engine.StartRoutine(this, routine); }
		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)GetType().GetMethod(methodName, Engine.AnyInstance).Invoke(this, null)); }
		public void Invoke(string methodName, float time) { StartCoroutine(InvokeLater(methodName, time)); }

		IEnumerator InvokeLater(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName);
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.log.Add(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Log("Error: " + message); }
	}

	public static class Time
	{
		internal static double now, levelLoaded;
		public static float timeScale = 1f;
		/// <summary>
		/// Unity measures deltaTime each frame. Here it is fixed at timeScale/30: 1/30 s at scale
		/// 1, and 0 while timeScale is 0.
		/// </summary>
		public static float deltaTime { get { return timeScale / 30f; } }
		public static float time { get { return (float)now; } }
		public static float timeSinceLevelLoad { get { return (float)(now - levelLoaded); } }
	}

	public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }

	public static class Application
	{
		public static int loadedLevel { get; private set; }
		/// <summary>
		/// Always Android here, where Unity reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		/// <summary>
		/// Unity opens the URL; this only logs it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= SceneManagement.SceneManager.buildList.Count)
				Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings");
			else
				Engine.pendingLevel = index;
		}

		internal static void Load(int index)
		{
			foreach (GameObject go in Engine.objects.ToList())
				go.destroyed = true;
			Engine.objects.Clear();
			Engine.routines.Clear();
			Engine.waits.Clear();
			loadedLevel = index;
			Time.levelLoaded = Time.now;
			SceneManagement.SceneManager.buildList[index]();
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Unity gives the real screen size; here it is always 800 by 480.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	/// <summary>
	/// The engine's loop, run by the host: one call of Frame is one frame of 1/30 s.
	/// </summary>
	public static class Engine
	{
		internal const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> log = new List<string>();
		internal static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> routines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
		internal static readonly Dictionary<IEnumerator, double> waits = new Dictionary<IEnumerator, double>();
		internal static int pendingLevel = -1;

		public static void Frame()
		{
			List<MonoBehaviour> scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started))
				if (Runs(script))
				{
					script.started = true;
					Call(script, "Start");
				}
			foreach (MonoBehaviour script in scripts)
				if (script.started && Runs(script))
					Call(script, "Update");
			foreach (KeyValuePair<MonoBehaviour, IEnumerator> routine in routines.ToList())
				if (waits[routine.Value] <= Time.now + 1e-6)
					Step(routine.Key, routine.Value);
			foreach (Animation animation in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Animation>()).ToList())
				if (animation.enabled)
					animation.Advance(Time.deltaTime);
			foreach (MonoBehaviour script in scripts)
				if (script.started && Runs(script))
					Call(script, "LateUpdate");
			Time.now += Time.deltaTime;
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				Application.Load(level);
			}
		}

		static bool Runs(MonoBehaviour script)
		{
			return !script.destroyed && !script.gameObject.destroyed && script.enabled && script.gameObject.activeInHierarchy;
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			routines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine));
			Step(owner, routine);
		}

		static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			bool alive = !owner.destroyed && !owner.gameObject.destroyed && owner.gameObject.activeInHierarchy;
			try
			{
				if (alive && routine.MoveNext())
				{
					WaitForSeconds wait = routine.Current as WaitForSeconds;
					waits[routine] = Time.now + (wait == null ? Time.deltaTime : wait.seconds);
					return;
				}
			}
			catch (Exception e)
			{
				LogException(owner, "coroutine", e);
			}
			routines.RemoveAll(r => r.Value == routine);
			waits.Remove(routine);
		}

		/// <summary>Calls a script's message method by name, if it has one.</summary>
		internal static void Call(Component script, string methodName, params object[] args)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(script.GetType(), methodName);
			if (!methods.TryGetValue(key, out MethodInfo method))
				methods[key] = method = script.GetType().GetMethods(AnyInstance).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
			if (method != null)
				Invoke(script, method, args);
		}

		internal static void Invoke(Component script, MethodInfo method, object[] args)
		{
			try
			{
				method.Invoke(script, args);
			}
			catch (TargetInvocationException e)
			{
				LogException(script, method.Name, e.InnerException);
			}
		}

		public static void LogException(Component script, string where, Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + script.GetType().Name + "." + where + " on " + script.name + ")");
		}

		internal static void DestroyObject(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToList())
				Object.Destroy(child.gameObject);
			go.transform.parent = null;
			objects.Remove(go);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The build list, registered by the host: one scene builder per build index.</summary>
		public static readonly List<Action> buildList = new List<Action>();
	}
}
