using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test starts from an empty engine, cleared prefs and GameContext's statics as a new start
/// has them, with the start's scene builders registered.
/// </summary>
public abstract class TestBase
{
	static readonly FieldInfo[] contextFields = typeof(GameContext).GetFields(BindingFlags.Public | BindingFlags.Static);
	static readonly object[] contextStart = contextFields.Select(f => f.GetValue(null)).ToArray();

	protected TestBase()
	{
		EngineHost.Reset();
		Facebook.FB.Reset();
		for (int i = 0; i < contextFields.Length; i++)
		{
			contextFields[i].SetValue(null, contextStart[i]);
		}
		Scenes.RegisterAll();
	}

	/// <summary>Loads a scene and runs one frame, so its objects have started.</summary>
	protected static void Load(string scene)
	{
		EngineHost.LoadScene(scene);
		EngineHost.RunFrames(1);
	}

	/// <summary>Clicks an active object as the start's click command does.</summary>
	protected static void Click(string name)
	{
		GameObject go = GameObject.Find(name);
		Assert.True(go != null, name + " not found");
		EngineHost.Send(go, "OnMouseDown");
		EngineHost.Send(go, "OnMouseUp");
		EngineHost.Send(go, "OnClick");
		EngineHost.RunFrames(1);
	}
}
