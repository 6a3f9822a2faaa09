using UnityEngine;
using System.Collections;

/// <summary>
/// Shows a black background and preloads an interstitial, then loads HomeScreen after two seconds.
/// </summary>
public class SplashScreen : MonoBehaviour {
    public Camera camera;
	// Use this for initialization
	void Start () {
        ShowAdmob.Instance.RequestInterstitial();
        camera.backgroundColor = Color.black;
	}
	
	// Update is called once per frame
	void Update () {
        StartCoroutine(WaitToLoadHomeScreen(2f));
	}

    IEnumerator WaitToLoadHomeScreen(float second)
    {
        yield return new WaitForSeconds(second);
        Application.LoadLevel("HomeScreen");
    }
}
