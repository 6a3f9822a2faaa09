/*
 * Requests an interstitial ad on start, then each frame starts a fade and loads SplashScreen 1.5
 * seconds later.
 */
using UnityEngine;
using System.Collections;
public class LoadSplash : MonoBehaviour
{
	public GameObject fade;
	void Start ()
	{
		ShowAdmob.Instance.RequestInterstitial();
	}
	void Update ()
	{
		StartCoroutine(Wait(1.5f));
	}
	IEnumerator Wait(float second)
	{
		iTween.FadeTo(fade,iTween.Hash("alpha",225,"time",18f));
		yield return new WaitForSeconds(second);
		Application.LoadLevel("SplashScreen");
	}
}
