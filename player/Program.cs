/*
 * Builds a scripted game session driven from standard input. Main adds each scene builder to
 * SceneManager.buildList, wrapped so that it first logs "Scene i: name", asks for level 0, and
 * runs one frame so the pending load takes place. Each input line then goes to Command. Command
 * changes the Input statics or the objects and usually advances one frame; Print then writes and
 * clears Engine.log. Frame is the only code here that advances the engine. After each frame it
 * ages the input, so a key or a Began touch is seen for one frame only.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: it does the host's part. It registers the build list, starts in scene 0 and runs the
/// commands read from standard input, one a line, printing the game's log of each, each distinct
/// line once with its count.
/// </summary>
public static class Program
{
	static readonly string[] sceneNames = { "splash", "level selection", "gameplay", "main menu" };
	static readonly Action[] builders = { Scenes.Splash, Scenes.LevelSelection, Scenes.Gameplay, Scenes.MainMenu };

	public static void Main()
	{
		// Invariant culture makes float.Parse read "0.5" and makes printed vectors use a dot,
		// whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		for (int i = 0; i < builders.Length; i++)
		{
			// Copying the loop variable gives each lambda its own index; capturing i would leave
			// every builder seeing builders.Length after the loop.
			int index = i;
			SceneManager.buildList.Add(() =>
			{
				Debug.Log("Scene " + index + ": " + sceneNames[index]);
				builders[index]();
			});
		}
		Application.LoadLevel(0);
		// LoadLevel only sets the pending level. Scene 0 is built at the end of this frame, so the
		// first Print shows its log and the Awake output, but no Start output yet.
		Frame();
		Print();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines starting with # are skipped without echo. Repeated spaces
			// collapse because of RemoveEmptyEntries.
			if (words.Length == 0 || words[0].StartsWith("#"))
				continue;
			Console.WriteLine("> " + string.Join(" ", words));
			Command(words[0], words.Skip(1).ToArray());
			Print();
		}
	}

	static void Command(string command, string[] args)
	{
		// The rest of the words are joined back, so names with spaces such as "tap here" can be
		// used.
		string name = string.Join(" ", args);
		switch (command)
		{
			case "wait":
				// Seconds become frames at 30 a second, rounded: "wait 1.5" runs 45 frames, and
				// "wait 0.01" runs none. It returns without the extra frame at the end.
				for (int i = (int)Math.Round(double.Parse(args[0]) * 30); i > 0; i--)
					Frame();
				return;
			case "click":
			case "press":
			case "release":
				// Only active objects count, so buttons on hidden panels are not found. When
				// several share a name, as the Menu buttons do, the first active one in creation
				// order wins.
				Button button = Engine.objects.Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);
				if (button == null)
					Console.WriteLine("  no active button " + name);
				else
					Handle(button, command == "click" ? button.click : command == "press" ? button.press : button.release);
				break;
			case "touch":
				// Two numbers are a pixel position; otherwise the words name an object whose
				// HUD-camera screen point is used. Clearing first keeps a single finger.
				Vector3 at = args.Length == 2 ? new Vector3(float.Parse(args[0]), float.Parse(args[1]), 0) : ScreenPoint(name);
				Input.touches.Clear();
				Input.touches.Add(new Touch { position = at, phase = TouchPhase.Began });
				Input.mousePosition = at;
				break;
			case "move":
				Input.mousePosition = new Vector3(float.Parse(args[0]), float.Parse(args[1]), 0);
				// Needs a touch begun by "touch" and not yet lifted, since it overwrites
				// touches[0].
				Input.touches[0] = new Touch { position = Input.mousePosition, phase = TouchPhase.Moved };
				break;
			case "lift":
				Input.touches[0] = new Touch { position = Input.mousePosition, phase = TouchPhase.Ended };
				break;
			case "key":
				// The name must match a KeyCode member exactly. Frame clears keys, so the key
				// lasts one frame.
				Input.keys.Add(Enum.Parse<KeyCode>(name));
				break;
			case "enter":
			case "stay":
				// Both lookups run, so each missing name gets its own message.
				Collider a = ColliderOf(args[0]), b = ColliderOf(args[1]);
				if (a != null && b != null)
					Physics.Contact(a, b, command == "enter");
				break;
			case "show":
				Show(name);
				break;
			case "prefs":
				foreach (var pref in PlayerPrefs.ints)
					Console.WriteLine("  " + pref.Key + " = " + pref.Value);
				break;
			default:
				Console.WriteLine("  unknown command " + command);
				return;
		}
		// This one frame lets the scripts react to the input just given.
		Frame();
	}

	/// <summary>One frame; then touches go on as stationary, and ended touches and keys are gone.</summary>
	static void Frame()
	{
		// Scripts see the input first; then a Began touch turns Stationary and an Ended touch is
		// dropped. So "touch" gives one Began frame and "lift" gives one Ended frame.
		Engine.Frame();
		Input.keys.Clear();
		Input.touches.RemoveAll(t => t.phase == TouchPhase.Ended);
		for (int i = 0; i < Input.touches.Count; i++)
			Input.touches[i] = new Touch { position = Input.touches[i].position, phase = TouchPhase.Stationary };
	}

	static void Handle(Button button, Action handler)
	{
		// A throwing handler is logged the way the engine logs scripts, and the session goes on.
		try
		{
			if (handler != null)
				handler();
		}
		catch (Exception e)
		{
			Engine.LogException(button, "handler", e);
		}
	}

	/// <summary>Where the HUD camera sees the named object.</summary>
	static Vector3 ScreenPoint(string name)
	{
		return GameObject.Find("HudCamera").GetComponent<Camera>().WorldToScreenPoint(GameObject.Find(name).transform.position);
	}

	static Collider ColliderOf(string name)
	{
		Collider collider = Engine.objects.Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<Collider>()).FirstOrDefault(c => c != null);
		if (collider == null)
			Console.WriteLine("  no active collider " + name);
		return collider;
	}

	static void Show(string name)
	{
		// Prefers an active object but falls back to an inactive one, so hidden panels can still
		// be inspected.
		GameObject go = Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? Engine.objects.FirstOrDefault(o => o.name == name);
		if (go == null)
		{
			Console.WriteLine("  no object " + name);
			return;
		}
		Transform t = go.transform;
		Console.WriteLine("  " + name + ": active " + go.activeInHierarchy + ", tag " + go.tag + ", position " + t.position + ", local " + t.localPosition
			+ ", rotation " + t.localRotation + ", parent " + (t.parent == null ? "none" : t.parent.name));
		foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			// Delegate fields are left out, which hides Button's click, press and release.
			// Properties are limited to those declared on the type itself and without indexers.
			var fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
				.Where(f => !typeof(Delegate).IsAssignableFrom(f.FieldType)).Select(f => f.Name + " " + Format(f.GetValue(c)));
			var properties = c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
				.Where(p => p.GetIndexParameters().Length == 0).Select(p => p.Name + " " + Format(p.GetValue(c)));
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", fields.Concat(properties)));
		}
	}

	static string Format(object value)
	{
		if (value == null)
			return "null";
		if (value is UnityEngine.Object asset)
			return asset.name;
		// Floats print with up to three decimals: 0.33333 gives "0.333" and 2 gives "2". A string
		// is also IEnumerable, so it is excluded from the list case.
		if (value is float number)
			return number.ToString("0.###");
		if (value is IEnumerable items && !(value is string))
			return "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]";
		return value.ToString();
	}

	static void Print()
	{
		// GroupBy keeps the order of first appearance and merges repeats that are not adjacent,
		// e.g. three "collision" lines print once with "(x3)".
		foreach (var same in Engine.log.GroupBy(l => l))
			Console.WriteLine("  " + same.Key + (same.Count() > 1 ? "  (x" + same.Count() + ")" : ""));
		Engine.log.Clear();
	}
}
