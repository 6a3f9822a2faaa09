using UnityEngine;
using System.Collections;
public class LoadGame : MonoBehaviour
{
	public GameObject fade;
	void Start ()
	{
		// Started once, so one fade in, one fade out and one scene load follow.
		StartCoroutine(Wait());
	}
	void Update ()
	{
	}
	IEnumerator Wait()
	{
		
		iTween.FadeTo(fade,iTween.Hash("alpha",0,"time",1f));
		yield return new WaitForSeconds(2f);
		// iTween alpha here is given on a 0–255 style scale of 225, not 0–1.
		iTween.FadeTo(fade,iTween.Hash("alpha",225,"time",5f));
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("HomeScreen");	
	}
}
