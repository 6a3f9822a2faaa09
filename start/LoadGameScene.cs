using UnityEngine;

// The other loader: LoadGame fades and moves on to HomeScreen.
public static class LoadGameScene
{
	public static void Build()
	{
		Make.MainCamera();
		Make.Obj("LoadGame").AddComponent<LoadGame>().fade = Make.Sprite("Fade");
	}
}
