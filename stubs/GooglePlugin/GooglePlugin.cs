// Stand-in for the Google promotion plug-in (not available here): it only logs the call.
using UnityEngine;

public static class GooglePlugin
{
	public static void showGooglePlus(string appUrl)
	{
		Debug.Log("GooglePlugin.showGooglePlus " + appUrl);
	}
}
