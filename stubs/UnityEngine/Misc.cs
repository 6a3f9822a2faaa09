// Stand-in for the Unity engine's smaller services: Time, Screen, Debug, PlayerPrefs, Application, GUILayout (engine not available here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		// Each frame is 1/60 s of game time, times timeScale.
		public static float deltaTime => 1f / 60f * timeScale;
		public static float time => (float)EngineHost.gameTime;
		public static float timeScale { get; set; } = 1;
	}

	public static class Screen
	{
		public static int width { get; private set; } = 960;
		public static int height { get; private set; } = 640;
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public static class Debug
	{
		public static void Log(object message) => EngineHost.Write(message?.ToString() ?? "Null");
	}

	// Kept in memory (EngineHost.Prefs) and written to the start's file on Save; unset keys read 0 or "".
	public static class PlayerPrefs
	{
		static IDictionary<string, object> Store => EngineHost.Prefs;
		public static int GetInt(string key, int defaultValue = 0) => Store.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => Store.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Store.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => Store[key] = value;
		public static void SetFloat(string key, float value) => Store[key] = value;
		public static void SetString(string key, string value) => Store[key] = value;
		public static void Save() => EngineHost.SavePrefs();
	}

	public static class Application
	{
		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) => EngineHost.pendingLoad = name;
		public static void Quit() => EngineHost.QuitRequested = true;
		public static void OpenURL(string url)
		{
			EngineHost.OpenedUrls.Add(url);
			Debug.Log("open url " + url);
		}
	}

	public static class GUILayout
	{
		public static void Label(string text) => EngineHost.GuiLabels.Add(text);
		// True on the OnGUI pass after the host clicked that text.
		public static bool Button(string text) => EngineHost.guiClick == text;
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
	}
}
