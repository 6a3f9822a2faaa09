/*
 * Drives the in-game pause dialog from shared GameContext flags. Pausing shows the fade, opens the
 * dialog with a spring scale-up and stops time after 0.2 seconds. Resuming restores time, hides
 * the fade, and shrinks and hides the dialog. Replay and home both shrink the dialog, close both
 * doors, wait 2.4 seconds, run replay and reset on the context, and load MainGame or HomeScreen.
 */
using UnityEngine;
using System.Collections;

public class PauseGame : MonoBehaviour
{
	GameObject fade;
	public GameObject dialogPause;
	public GameObject btn_continue;
	/// <summary>
	/// Lets the shrink tween in waitToPlay start only once; FinishScale sets it back when that
	/// tween completes.
	/// </summary>
	bool isEnableScale=true;
	void Start ()
	{
		// The fade is found by name; while it is missing, the pause branch does nothing.
		fade=GameObject.Find("Fade");
	}
	void Update ()
	{
		// Checked every frame, so the matching coroutine is started again on each frame while the
		// state lasts; replay and home clear their flags as their coroutines start.
		if(GameContext.IS_PAUSE_GAME && fade)
		{
			StartCoroutine(waitToPause(0.2f));
		}
		else if(!GameContext.IS_PAUSE_GAME && !GameContext.IS_REPLAY_GAME)
		{
			StartCoroutine(waitToPlay());
		}else if(!GameContext.IS_PAUSE_GAME && GameContext.IS_REPLAY_GAME)
		{
			StartCoroutine(waitToRePlay());
		}
		if(GameContext.IS_HOME)
		{
			StartCoroutine(waitToHome());
		}
	}
	IEnumerator waitToPause(float second)
	{
		fade.renderer.enabled=true;
		dialogPause.SetActive(true);
		iTween.ScaleTo(dialogPause,iTween.Hash("scale",new Vector3(1,1,1),"time",0.1f,"speed",3f,"easetype",iTween.EaseType.spring,"oncompletetarget",gameObject));
		yield return new WaitForSeconds(second);
		// Time stops only after the wait, because WaitForSeconds counts scaled time and would
		// never finish with a zero time scale.
		Time.timeScale=0f;
	}
	IEnumerator waitToPlay()
	{
		// Time is restored first so that the 0.1 second wait below can elapse.
		Time.timeScale=1f;
		GameContext.START_GAME=true;
		fade.renderer.enabled=false;
		if(isEnableScale)
		{
			iTween.ScaleTo(dialogPause,iTween.Hash("scale",new Vector3(0.5f,0.5f,1f),"time",0.2f,"speed",3f,"easetype",iTween.EaseType.spring,"oncompletetarget",gameObject,"oncomplete","FinishScale"));
			isEnableScale=false;
		}
		yield return new WaitForSeconds(0.1f);		
		dialogPause.SetActive(false);
		GameContext.IS_REPLAY_GAME=false;
	}
	IEnumerator waitToRePlay()
	{
		// The flag is cleared at once, so Update starts this only once for each choice.
		GameContext.IS_REPLAY_GAME=false;
		Time.timeScale=1f;
		fade.renderer.enabled=false;
		iTween.ScaleTo(dialogPause,iTween.Hash("scale",new Vector3(0.5f,0.5f,1f),"time",0.2f,"speed",3f,"easetype",iTween.EaseType.spring,"oncompletetarget",gameObject));
		yield return new WaitForSeconds(0.1f);		
		dialogPause.SetActive(false);
		GameObject.Find("Door 1").GetComponent<ControlDoor>().CloseDoor();
		GameObject.Find("Door 2").GetComponent<ControlDoor>().CloseDoor();
		yield return new WaitForSeconds(2.4f);	
		GameContext.replay();
		GameContext.reset();
		Application.LoadLevel("MainGame");
	}
	IEnumerator waitToHome()
	{
		GameContext.IS_HOME=false;
		Time.timeScale=1f;
		fade.renderer.enabled=false;
		iTween.ScaleTo(dialogPause,iTween.Hash("scale",new Vector3(0.5f,0.5f,1f),"time",0.2f,"speed",3f,"easetype",iTween.EaseType.spring,"oncompletetarget",gameObject));
		yield return new WaitForSeconds(0.1f);		
		dialogPause.SetActive(false);
		GameObject.Find("Door 1").GetComponent<ControlDoor>().CloseDoor();
		GameObject.Find("Door 2").GetComponent<ControlDoor>().CloseDoor();
		// The 2.4 second wait comes after the doors are told to close and before the context is
		// reset and the scene changes.
		yield return new WaitForSeconds(2.4f);	
		GameContext.replay();
		GameContext.reset();
		Application.LoadLevel("HomeScreen");
	}
	/// <summary>
	/// Named as the shrink tween's oncomplete callback and invoked by iTween on this object when
	/// the tween ends.
	/// </summary>
	void FinishScale()
	{
		isEnableScale=true;
	}
}
