using UnityEngine;
using System.Collections;
public class LoadGame : MonoBehaviour
{
	public GameObject fade;
	void Start ()
	{
		
	}
	void Update ()
	{
		// Update starts a new coroutine every frame, so fades and scene loads overlap until the
		// scene changes.
		StartCoroutine(Wait());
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
