/*
 * Maps each scene name accepted by EngineHost.LoadScene and the load command to the static Build
 * method that creates that scene's objects; Main calls RegisterAll once before loading LoadSplash.
 */
using UnityEngine;

// Registers every scene builder of start/ with the engine stand-in.
public static class Scenes
{
	public static void RegisterAll()
	{
		EngineHost.RegisterScene("LoadSplash", LoadSplashScene.Build);
		EngineHost.RegisterScene("SplashScreen", SplashScreenScene.Build);
		EngineHost.RegisterScene("LoadGame", LoadGameScene.Build);
		EngineHost.RegisterScene("HomeScreen", HomeScreenScene.Build);
		EngineHost.RegisterScene("LevelScreen", LevelScreenScene.Build);
		EngineHost.RegisterScene("MainGame", MainGameScene.Build);
		EngineHost.RegisterScene("Construction", ConstructionScene.Build);
		EngineHost.RegisterScene("TestMove", TestMoveScene.Build);
		EngineHost.RegisterScene("TestMatrix", TestMatrixScene.Build);
	}
}
