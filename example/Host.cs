// The start: does Unity's part for one of the game's scripts. It builds the scene the script expects, sends it
// Awake and Start, then each action with one Update frame, and prints what the host sees.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// DeclaredOnly limits the fields to those the script's own class declares, so inherited
	/// members such as name or gameObject are never filled or overwritten from the arguments.
	/// </summary>
	const BindingFlags scriptFields = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;

	public static MonoBehaviour script;

	public static GameObject window;

	public static GameObject child;

	/// <summary>
	/// Maps action words to the mouse messages the engine would send; "click" becomes OnMouseUp.
	/// </summary>
	static Dictionary<string, string> mouse = new() { ["enter"] = "OnMouseEnter", ["exit"] = "OnMouseExit", ["click"] = "OnMouseUp" };

	public static void Main(string[] args)
	{
		Run(args);
		Console.Write(string.Concat(PlayerPrefs.ints.Select(pref => "PlayerPrefs " + pref.Key + " = " + pref.Value + "\n")));
	}

	public static void Run(params string[] args)
	{
		// Clears the scene, prefs, time scale and loaded level left by an earlier Run in the same
		// process, so each run starts from the same state.
		GameObject.scene.Clear();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Application.loadedLevelName = null;
		Application.platform = args.Contains("android") ? RuntimePlatform.Android : RuntimePlatform.WindowsPlayer;
		new GameObject("admob").AddComponent<admob>();
		new GameObject("ads_airpush").AddComponent<ads_airpush>();
		// Every GameObject field of the script receives this one object; it starts inactive so a
		// script activating it shows as window=True in the printed line.
		window = new GameObject("window");
		window.active = false;
		GameObject button = new GameObject(args[0]);
		// The inset is 100 by 50 at the origin, so HitTest takes x from 0 up to 100 and y from 0
		// up to 50: a touch at x=50 hits, one at x=150 misses.
		button.AddComponent<GUITexture>().pixelInset = new Rect { width = 100, height = 50 };
		button.AddComponent<AudioSource>();
		child = new GameObject("child");
		child.transform.parent = button.transform;
		script = (MonoBehaviour)button.AddComponent(typeof(splash).Assembly.GetType(args[0]));
		// A fresh instance keeps a null name and so takes the field's name: an AudioClip field
		// btn_sound prints "sound: btn_sound" when played. GameObject fields keep the name
		// "window".
		foreach (FieldInfo field in script.GetType().GetFields(scriptFields).Where(field => field.FieldType.IsSubclassOf(typeof(UnityEngine.Object))))
		{
			UnityEngine.Object value = field.FieldType == typeof(GameObject) ? window : (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
			value.name ??= field.Name;
			field.SetValue(script, value);
		}
		// An argument with one '=' sets the script field of that name, an enum by member name and
		// others by invariant conversion; with no such field it becomes an int PlayerPref, so
		// "tounament_status=1" is stored as a pref.
		foreach (string[] pair in args.Select(arg => arg.Split('=')).Where(pair => pair.Length == 2))
		{
			FieldInfo field = script.GetType().GetField(pair[0], scriptFields);
			if (field == null)
			{
				PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
			}
			else
			{
				field.SetValue(script, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, pair[1]) : Convert.ChangeType(pair[1], field.FieldType, CultureInfo.InvariantCulture));
			}
		}
		// Awake and Start come after the fields and prefs are set, so both see the arguments.
		button.SendMessage("Awake");
		button.SendMessage("Start");
		foreach (string action in args.Skip(1).Where(arg => !arg.Contains('=') && arg != "android"))
		{
			Act(action);
		}
	}

	public static void Act(string action)
	{
		// Mouse messages are sent before the frame, so that frame's Update already sees what they
		// changed.
		if (mouse.ContainsKey(action))
		{
			script.gameObject.SendMessage(mouse[action]);
		}
		if (action == "touch")
		{
			// A touch lasts two frames: Began here, then Ended in the frame below.
			Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2 { x = 50 } } };
			Frame();
			Input.touches[0].phase = TouchPhase.Ended;
		}
		if (action == "escape")
		{
			Input.keyDown = KeyCode.Escape;
		}
		if (action.StartsWith("wait:"))
		{
			// "wait:1.5" adds 1.5 seconds times timeScale and runs the Invokes that fall due
			// before this action's frame.
			Time.Pass(float.Parse(action.Substring(5), CultureInfo.InvariantCulture));
		}
		Frame();
		// Input is cleared after the frame, so only one frame sees it; input set by a caller
		// before Act is seen by that frame.
		Input.touches = new Touch[0];
		Input.keyDown = KeyCode.None;
		Console.WriteLine(action + ": texture=" + script.guiTexture.texture?.name + " timeScale=" + Time.timeScale + " window=" + window.active + " level=" + Application.loadedLevelName + " object=" + GameObject.scene.Contains(script.gameObject) + " child=" + GameObject.scene.Contains(child));
	}

	/// <summary>
	/// FindAll takes a copy of the active objects, so an object activated during a frame gets
	/// Update only from the next one.
	/// </summary>
	static void Frame() => GameObject.scene.FindAll(gameObject => gameObject.active).ForEach(gameObject => gameObject.SendMessage("Update"));
}
