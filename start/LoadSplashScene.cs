using UnityEngine;

// The first scene: the ad holders that live across scenes, and LoadSplash with its fade.
public static class LoadSplashScene
{
	public static void Build()
	{
		Make.MainCamera();
		ShowAdmob ads = Make.Obj("ShowAdmob").AddComponent<ShowAdmob>();
		ads.adUnitID = "banner-unit";
		ads.interUnitID = "interstitial-unit";
		Make.Obj("AdmobWP").AddComponent<AdmobWP>();
		Make.Obj("LoadSplash").AddComponent<LoadSplash>().fade = Make.Sprite("Fade");
	}
}
