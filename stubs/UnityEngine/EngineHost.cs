// Stand-in for the Unity engine's player loop and scene loading, with the host side the start and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<(Object obj, double due)> destroyQueue = new List<(Object, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static double gameTime;
		internal static long frame;
		internal static string pendingLoad, guiClick;
		static string nextClick;
		static bool building, endOfFrame;
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static string CurrentScene { get; private set; }
		public static Action<string> SceneLoaded;
		public static Action<string> Log = Console.WriteLine;
		public static List<string> LogLines = new List<string>();
		public static bool QuitRequested;
		public static List<string> OpenedUrls = new List<string>();
		public static List<string> GuiLabels = new List<string>();
		public static IDictionary<string, object> Prefs => prefs;
		// The start's prefs file, one pref a line: key, kind (int, float or string) and value, tab-separated.
		// Left null (the tests), the prefs stay in memory.
		public static string PrefsFile;
		// The last clip given to AudioSource.PlayClipAtPoint.
		public static AudioClip LastClipPlayed;

		public static void RegisterScene(string name, Action build) => scenes[name] = build;

		// Destroys every scene object but the DontDestroyOnLoad ones and builds the scene; Awake and
		// OnEnable of the built objects are sent after the builder returns, Start before their first Update.
		public static void LoadScene(string name)
		{
			if (!scenes.TryGetValue(name, out var build))
			{
				Write("scene " + name + " has no builder");
				return;
			}
			foreach (var g in Live().Where(g => g.transform.parent == null && !g.keep).ToList()) DestroyNow(g);
			CurrentScene = name;
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (var g in Live().Where(g => g.transform.parent == null).ToList()) Wake(g);
			SceneLoaded?.Invoke(name);
		}

		public static void ReadPrefs()
		{
			if (PrefsFile == null || !File.Exists(PrefsFile)) return;
			foreach (string[] pref in File.ReadAllLines(PrefsFile).Select(line => line.Split('\t', 3)))
				prefs[pref[0]] = pref[1] == "int" ? int.Parse(pref[2], CultureInfo.InvariantCulture)
					: pref[1] == "float" ? float.Parse(pref[2], CultureInfo.InvariantCulture) : (object)pref[2];
		}

		public static void SavePrefs()
		{
			if (PrefsFile == null) return;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(PrefsFile)));
			File.WriteAllLines(PrefsFile, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string")
				+ "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}

		// Tests: destroys all objects (DontDestroyOnLoad too) and clears prefs, input, time and logs.
		public static void Reset()
		{
			foreach (var g in Live().Where(g => g.transform.parent == null).ToList()) DestroyNow(g);
			routines.Clear();
			destroyQueue.Clear();
			Physics.contacts.Clear();
			prefs.Clear();
			Input.held.Clear();
			Input.now.Clear();
			Input.before.Clear();
			Input.touchList = new Touch[0];
			Input.mousePosition = Vector3.zero;
			pendingLoad = guiClick = nextClick = null;
			CurrentScene = null;
			gameTime = 0;
			frame = 0;
			Time.timeScale = 1;
			Screen.SetResolution(960, 640, true);
			Random.seed = 0;
			QuitRequested = false;
			LastClipPlayed = null;
			LogLines.Clear();
			OpenedUrls.Clear();
			GuiLabels.Clear();
		}

		public static void RunSeconds(float seconds) => RunFrames((int)Math.Round(seconds * 60));

		public static void RunFrames(int n)
		{
			for (int i = 0; i < n; i++) Frame();
		}

		static void Frame()
		{
			frame++;
			gameTime += Time.deltaTime;
			Input.NextFrame();
			for (bool again = true; again;)
			{
				again = false;
				foreach (var m in Behaviours().Where(m => m.awoken && !m.started).ToList())
				{
					if (m.started || !Listens(m)) continue;
					m.started = again = true;
					Call(m, "Start", null);
				}
			}
			// Physics steps once a frame and no FixedUpdate is sent, while Unity steps physics on
			// its fixed timestep, zero or more times a frame.
			Physics.Step();
			Broadcast("Update");
			RunRoutines();
			Broadcast("LateUpdate");
			guiClick = nextClick;
			nextClick = null;
			GuiLabels.Clear();
			// OnGUI is sent once a frame here, while Unity sends it once per GUI event, with at
			// least a layout and a repaint pass each frame.
			Broadcast("OnGUI");
			guiClick = null;
			endOfFrame = true;
			RunRoutines();
			endOfFrame = false;
			for (var due = Due(); due.Count > 0; due = Due())
				foreach (var d in due)
				{
					destroyQueue.Remove(d);
					if (d.obj is GameObject g) DestroyNow(g);
					else if (d.obj is Component c && !(c is Transform)) DestroyComponent(c);
					else if (!(d.obj is Component)) d.obj.destroyed = true;
				}
			if (pendingLoad != null)
			{
				string name = pendingLoad;
				pendingLoad = null;
				LoadScene(name);
			}
		}

		static List<(Object obj, double due)> Due() => destroyQueue.Where(d => d.due <= gameTime + 1e-6).ToList();

		public static void SetKey(KeyCode key, bool held)
		{
			if (held) Input.held.Add(key); else Input.held.Remove(key);
		}

		public static void SetMouse(Vector3 screenPos, bool leftHeld)
		{
			Input.mousePosition = screenPos;
			SetKey(KeyCode.Mouse0, leftHeld);
		}

		public static void SetMouseWorld(Vector3 worldPos, bool leftHeld)
		{
			Camera cam = Camera.main;
			// Without a main camera: one at the origin with the default orthographicSize 3.2.
			Vector3 s = cam ? cam.WorldToScreenPoint(worldPos)
				: new Vector3((worldPos.x / (6.4f * Screen.width / Screen.height) + 0.5f) * Screen.width, (worldPos.y / 6.4f + 0.5f) * Screen.height, 0);
			SetMouse(new Vector3(s.x, s.y, 0), leftHeld);
		}

		public static void SetTouches(params Touch[] touches) => Input.touchList = touches.ToArray();

		// Calls that method (public or private, 0 or 1 parameter) on every enabled component of the
		// active object; false if none has it.
		public static bool Send(GameObject go, string message, object arg = null)
		{
			if (!go || !go.activeInHierarchy || go.IsPrefab) return false;
			bool found = false;
			foreach (var m in go.comps.OfType<MonoBehaviour>().ToList())
				if (!m.destroyed && m.enabled) found |= Call(m, message, arg);
			return found;
		}

		// An object outside any scene: never found, gets no messages; Instantiate copies it into the scene.
		public static GameObject NewPrefab(string name) => new GameObject(name) { prefab = true };

		public static void ClickGuiButton(string text) => nextClick = text;

		public static IEnumerable<GameObject> SceneObjects() => Live().ToList();

		internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed && !g.IsPrefab);

		internal static void Write(string line)
		{
			LogLines.Add(line);
			Log?.Invoke(line);
		}

		static IEnumerable<MonoBehaviour> Behaviours() => Live().Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<MonoBehaviour>());
		static bool Listens(MonoBehaviour m) => !m.destroyed && m.enabled && m.gameObject.activeInHierarchy;

		static void Broadcast(string message)
		{
			foreach (var m in Behaviours().Where(m => m.started).ToList())
				if (Listens(m)) Call(m, message, null);
		}

		// Awake and OnEnable for what has become active; during a scene build they wait for its end.
		internal static void Wake(GameObject g, MonoBehaviour only = null)
		{
			if (building || !g.activeInHierarchy || g.IsPrefab) return;
			foreach (var c in g.comps.ToList())
			{
				if (c.destroyed || only != null && c != only) continue;
				if (c is Collider2D col && !col.live) { col.live = true; col.stamp = ++stamps; }
				if (!(c is MonoBehaviour m)) continue;
				if (!m.awoken) { m.awoken = true; Call(m, "Awake", null); }
				if (m.enabled && !m.enabledSent && g.activeInHierarchy) { m.enabledSent = true; Call(m, "OnEnable", null); }
				if (!m.enabled && m.enabledSent) { m.enabledSent = false; Call(m, "OnDisable", null); }
			}
			if (only == null) foreach (Transform t in g.transform) Wake(t.gameObject);
		}
		static long stamps;

		// OnDisable for what has become inactive; its coroutines stop.
		internal static void Sleep(GameObject g)
		{
			foreach (var t in g.transform.Tree())
				foreach (var c in t.gameObject.comps.ToList())
				{
					if (c is Collider2D col) col.live = false;
					if (!(c is MonoBehaviour m)) continue;
					foreach (var r in routines.Where(r => r.owner == m)) r.done = true;
					if (m.enabledSent) { m.enabledSent = false; Call(m, "OnDisable", null); }
				}
		}

		static void DestroyNow(GameObject g)
		{
			if (g.destroyed) return;
			var tree = g.transform.Tree().Select(t => t.gameObject).ToList();
			foreach (var o in tree)
				foreach (var m in o.comps.OfType<MonoBehaviour>().ToList())
				{
					if (m.enabledSent) { m.enabledSent = false; Call(m, "OnDisable", null); }
					if (m.awoken) Call(m, "OnDestroy", null);
				}
			g.transform.parentField?.children.Remove(g.transform);
			foreach (var o in tree)
			{
				o.destroyed = true;
				foreach (var c in o.comps) c.destroyed = true;
				objects.Remove(o);
			}
			foreach (var r in routines.Where(r => r.owner.destroyed)) r.done = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour m)
			{
				if (m.enabledSent) { m.enabledSent = false; Call(m, "OnDisable", null); }
				if (m.awoken) Call(m, "OnDestroy", null);
				foreach (var r in routines.Where(r => r.owner == m)) r.done = true;
			}
			c.destroyed = true;
			c.gameObject.comps.Remove(c);
		}

		// Messages are found by name, private ones included; the lookup is kept per type.
		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(mi => mi.Name == name && mi.GetParameters().Length <= 1).OrderBy(mi => mi.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = found;
		}

		// An exception thrown by a message is logged and the frame goes on.
		static bool Call(MonoBehaviour m, string name, object arg)
		{
			MethodInfo mi = FindMethod(m.GetType(), name);
			if (mi == null) return false;
			try
			{
				var p = mi.GetParameters();
				object result = mi.Invoke(m, p.Length == 0 ? null : new[] { arg != null && !p[0].ParameterType.IsInstanceOfType(arg) ? null : arg });
				if (result is IEnumerator e) m.StartCoroutine(e);
			}
			catch (TargetInvocationException ex) { LogException(ex.InnerException, m, name); }
			return true;
		}

		static void LogException(Exception ex, MonoBehaviour m, string name) =>
			Write(ex.GetType().Name + ": " + ex.Message + " (" + m.GetType().Name + "." + name + ", " + ex.StackTrace?.Split('\n')[0].Trim() + ")");

		static void RunRoutines()
		{
			foreach (var c in routines.ToList())
			{
				if (c.done || !c.owner || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				bool ready = endOfFrame ? c.wait is WaitForEndOfFrame && frame >= c.frame
					: c.wait is Coroutine other ? other.done
					: c.wait is WaitForSeconds ? gameTime >= c.until - 1e-6 && frame >= c.frame
					: !(c.wait is WaitForEndOfFrame) && frame >= c.frame;
				if (ready) Step(c);
			}
			routines.RemoveAll(c => c.done);
		}

		// Runs a coroutine to its next yield; a yielded IEnumerator runs nested.
		internal static void Step(Coroutine c)
		{
			while (!c.done)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception ex) { LogException(ex, c.owner, "coroutine"); c.done = true; return; }
				if (c.done) return;
				if (!more)
				{
					c.stack.Pop();
					if (c.stack.Count == 0) c.done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				c.wait = y;
				c.frame = frame + (y is WaitForEndOfFrame && !endOfFrame ? 0 : 1);
				if (y is WaitForSeconds w) c.until = gameTime + w.seconds;
				return;
			}
		}
	}
}
