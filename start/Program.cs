/*
 * Starts the program and then runs it from typed console lines. Main registers the scenes, picks
 * the prefs file, loads LoadSplash and runs one frame. After that, each line is split into a
 * command word and its rest and handed to Do. Commands send messages to named objects, set keys,
 * the joystick, the mouse or the touches, and then advance time through Run. The pressed set is
 * shared by press, release, Run and Touches, so held objects keep getting OnTouchStay and
 * Stationary touches every frame. Prefs are saved once input ends or a quit is requested.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

// The program's start: loads the first scene and carries out the typed commands (design "Typed commands").
public static class Program
{
	static readonly HashSet<GameObject> pressed = new HashSet<GameObject>();

	public static void Main()
	{
		// Scenes must be registered before LoadScene looks them up by name.
		Scenes.RegisterAll();
		// The prefs outlast the program in the user's application-data folder, or where TANK_PREFS points.
		EngineHost.PrefsFile = Environment.GetEnvironmentVariable("TANK_PREFS")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "Game", "prefs.txt");
		EngineHost.ReadPrefs();
		EngineHost.SceneLoaded = name => Console.WriteLine("scene " + name);
		EngineHost.LoadScene("LoadSplash");
		EngineHost.RunFrames(1);
		string line;
		// The loop ends at end of input (ReadLine gives null) or on a quit request, and both paths
		// reach SavePrefs.
		while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
		{
			// Splitting into at most two parts keeps multi-word names together: "click Button
			// Play" gives command "click" and rest "Button Play".
			string[] words = line.Trim().Split(' ', 2);
			string rest = words.Length > 1 ? words[1].Trim() : "";
			// A failing command is reported and the loop goes on; "wait" with no number, for
			// example, leaves args empty and args[0] throws.
			try { Do(words[0], rest); }
			catch (Exception e) { Console.WriteLine("cannot do '" + line.Trim() + "': " + e.Message); }
		}
		EngineHost.SavePrefs();
		if (EngineHost.QuitRequested) Console.WriteLine("quit");
	}

	static void Do(string command, string rest)
	{
		string[] args = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		GameObject go;
		switch (command)
		{
			case "": break;
			case "wait": Run(Number(args[0])); break;
			case "click":
				// A name no object has may be the text of a GUILayout button (SampleInfo's address).
				if (GameObject.Find(rest) == null && EngineHost.GuiLabels.Count > 0) { EngineHost.ClickGuiButton(rest); Run(0); break; }
				if ((go = Named(rest)) == null) break;
				// The non-short-circuit | sends all three messages even when the first one is
				// answered.
				bool answered = EngineHost.Send(go, "OnMouseDown") | EngineHost.Send(go, "OnMouseUp") | EngineHost.Send(go, "OnClick");
				if (!answered) Console.WriteLine(rest + " does not answer a click");
				Run(0);
				break;
			case "press":
				if ((go = Named(rest)) == null) break;
				EngineHost.Send(go, "OnMouseDown");
				EngineHost.Send(go, "OnTouchDown");
				pressed.Add(go);
				// The object is added before Touches so its new touch is reported as Began.
				Touches(go, TouchPhase.Began);
				Run(0);
				break;
			case "release":
				if ((go = Named(rest)) == null) break;
				// Removed first, yet Touches still appends it once with Ended; from the next frame
				// on it is no longer reported.
				pressed.Remove(go);
				Touches(go, TouchPhase.Ended);
				EngineHost.Send(go, "OnMouseUp");
				EngineHost.Send(go, "OnTouchUp");
				Run(0);
				break;
			case "key":
				// The parse ignores case, so "space" matches Space; the key is held for args[1]
				// seconds, then one more frame shows it released.
				KeyCode key = Enum.Parse<KeyCode>(args[0], true);
				EngineHost.SetKey(key, true);
				Run(Number(args[1]));
				EngineHost.SetKey(key, false);
				Run(0);
				break;
			case "joystick":
				EasyJoystick stick = UnityEngine.Object.FindObjectOfType(typeof(EasyJoystick)) as EasyJoystick;
				if (stick == null) { Console.WriteLine("no joystick in this scene"); break; }
				float angle = Number(args[0]) * Mathf.Deg2Rad;
				// The angle is in degrees clockwise from up: 0 gives (0, 1), straight up, and 90
				// gives (1, 0), right.
				stick.Push(new Vector2(Mathf.Sin(angle), Mathf.Cos(angle)));
				Run(Number(args[1]));
				stick.Release();
				Run(0);
				break;
			case "mouse":
				Vector3 point = new Vector3(Number(args[0]), Number(args[1]), 0);
				EngineHost.SetMouseWorld(point, true);
				Run(0);
				EngineHost.SetMouseWorld(point, false);
				break;
			case "set": Set(rest); Run(0); break;
			case "load": EngineHost.LoadScene(rest); Run(0); break;
			case "show": Show(rest); break;
			case "state":
				Console.WriteLine(string.Join(" ", typeof(GameContext).GetFields().Where(f => f.IsStatic)
					.Select(f => f.Name + "=" + f.GetValue(null))));
				break;
			case "prefs":
				foreach (var pair in EngineHost.Prefs.OrderBy(p => p.Key)) Console.WriteLine(pair.Key + "=" + pair.Value);
				break;
			default: Console.WriteLine("unknown command: " + command); break;
		}
	}

	// Runs the frames of that many seconds (at least one), touching the pressed objects each frame.
	static void Run(float seconds)
	{
		// Seconds become 60 frames each, rounded, with at least one: 0 gives 1 frame and 0.5 gives
		// 30.
		int frames = Math.Max(1, (int)Math.Round(seconds * 60));
		for (int i = 0; i < frames && !EngineHost.QuitRequested; i++)
		{
			// Destroyed objects compare equal to null in Unity and are dropped before any message
			// is sent to them.
			pressed.RemoveWhere(p => p == null);
			foreach (GameObject p in pressed.ToList()) EngineHost.Send(p, "OnTouchStay");
			EngineHost.RunFrames(1);
			// With no changed object, every held touch is reported Stationary after the frame.
			Touches(null, TouchPhase.Stationary);
		}
	}

	// The touches held on the pressed objects, with that phase for the one just pressed or let go.
	static void Touches(GameObject changed, TouchPhase phase)
	{
		// The changed object is moved to the end; the null passed by Run is filtered out.
		EngineHost.SetTouches(pressed.Where(p => p != changed).Append(changed).Where(p => p != null).Select(p => new Touch
		{
			position = Camera.main ? (Vector2)Camera.main.WorldToScreenPoint(p.transform.position) : Vector2.zero,
			phase = p == changed ? phase : TouchPhase.Stationary
		}).ToArray());
	}

	static float Number(string text)
	{
		// The invariant culture makes "0.5" parse the same under every system locale.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static GameObject Named(string name)
	{
		// GameObject.Find only finds active objects; on null the callers do nothing further.
		GameObject go = GameObject.Find(name);
		if (go == null) Console.WriteLine("no active object named '" + name + "'");
		return go;
	}

	// "set NAME VALUE": the longest leading words that name an active object are the name, the rest the value.
	static void Set(string rest)
	{
		string[] words = rest.Split(' ');
		// Tries the longest prefix first: in "set Popup_language Viet Nam", "Popup_language Viet"
		// fails, then "Popup_language" matches and the value is "Viet Nam".
		for (int n = words.Length - 1; n > 0; n--)
		{
			GameObject go = GameObject.Find(string.Join(" ", words, 0, n));
			if (go == null) continue;
			string value = string.Join(" ", words, n, words.Length - n);
			UISlider slider = go.GetComponent<UISlider>();
			UIToggle toggle = go.GetComponent<UIToggle>();
			UIPopupList popup = go.GetComponent<UIPopupList>();
			// A slider takes precedence over a toggle, and a toggle over a popup.
			if (slider != null) slider.value = Number(value);
			else if (toggle != null) toggle.value = bool.Parse(value);
			else if (popup != null) popup.value = value;
			else Console.WriteLine(go.name + " has no slider, toggle or popup");
			return;
		}
		Console.WriteLine("no active object named in '" + rest + "'");
	}

	static void Show(string part)
	{
		foreach (string label in EngineHost.GuiLabels.Where(l => l.Contains(part))) Console.WriteLine("label \"" + label + "\"");
		foreach (GameObject go in EngineHost.SceneObjects())
		{
			if (!go.activeInHierarchy || !go.name.Contains(part)) continue;
			Vector3 p = go.transform.position;
			TextMesh mesh = go.GetComponent<TextMesh>();
			UILabel label = go.GetComponent<UILabel>();
			GUIText gui = go.GetComponent<GUIText>();
			AudioSource sound = go.GetComponent<AudioSource>();
			// Text comes from the first of TextMesh, UILabel or GUIText the object has.
			string text = mesh != null ? mesh.text : label != null ? label.text : gui != null ? gui.text : null;
			// Positions print with at most two decimals, such as (3.6, 2.6) for Button_Sound, with
			// " playing" added while its AudioSource plays.
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} [{1}] ({2:0.##}, {3:0.##}){4}{5}",
				go.name, go.tag, p.x, p.y, text != null ? " \"" + text + "\"" : "", sound != null && sound.isPlaying ? " playing" : ""));
		}
	}
}
