using UnityEngine;

// The splash: the main camera with SplashScreen, which turns it black and moves on to HomeScreen.
public static class SplashScreenScene
{
	public static void Build()
	{
		Camera camera = Make.MainCamera();
		camera.gameObject.AddComponent<SplashScreen>().camera = camera;
	}
}
