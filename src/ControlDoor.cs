/*
 * Slides the object named "Door 1" or "Door 2" with iTween; in the move methods, any other name
 * does nothing. Start shows button1 and button3, waits 0.5 s, then calls OpenDoor2, which shows
 * the joystick, plays the clip and slides the doors apart. When that tween ends, iTween calls
 * FinishMove on this object, which hides the buttons again. Once the game is over or won, Update
 * shows all three buttons every frame and calls CloseDoor, which hides the joystick and moves each
 * door to its posDoor target.
 */
using UnityEngine;
using System.Collections;

public class ControlDoor : MonoBehaviour {
	
	public GameObject button1;
	public GameObject button2;
	public GameObject button3;
	public GameObject posDoor1;
	public GameObject posDoor2;
	public EasyJoystick ej;
	private AudioSource myClip;
	private float ratio;
	// Use this for initialization
	void Start () {
		myClip = gameObject.GetComponent<AudioSource>();
		StartCoroutine (waitToOpenDoor(0.5f));
		ratio = (float)(640 * Screen.width) / (960 * Screen.height);

	}
	
	// Update is called once per frame
	void Update () {
		// This runs on every frame for as long as either static flag stays set, not just once.
		if (GameContext.IS_GAME_OVER || GameContext.IS_WIN) {
			button1.SetActive (true);
			button2.SetActive (true);
			button3.SetActive (true);
			CloseDoor ();
		}
	}

	public void CloseDoor2(){
		if (gameObject.name == "Door 1") {
			iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0,1.3f,0), "time", 3f));
		} else if (gameObject.name == "Door 2") {
			iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0,-1.54f,0), "time", 3f));
		}
	}
	public void CloseDoor(){
		// A Unity object converts to false when it is unassigned or destroyed, so scenes without a
		// joystick still work.
		if (ej) {
			ej.visible = false;
		}

		if (gameObject.name == "Door 1") {
			iTween.MoveTo(gameObject, iTween.Hash("position", posDoor1.transform.position, "time", 2.5f));
		}else if (gameObject.name == "Door 2"){
			iTween.MoveTo(gameObject, iTween.Hash("position", posDoor2.transform.position, "time", 2.5f));
		}
	}
	
	public void OpenDoor(){
		SoundManager.PlaySound(myClip);
		if (gameObject.name == "Door 1") {
			// iTween calls the method named by "oncomplete" on "oncompletetarget" through a
			// message, so the private FinishMove is still reached.
			iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0,5.43f,0), "oncomplete", "FinishMove", "time", 3f, "oncompletetarget", gameObject));
		}else if (gameObject.name == "Door 2"){
			iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0,-5.3f,0), "oncomplete", "FinishMove", "time", 3f, "oncompletetarget", gameObject));
		}
	}
	
	public void OpenDoor2(){
		if (ej) {
			ej.visible = true;
		}

		SoundManager.PlaySound(myClip);
		if (gameObject.name == "Door 1") {
				iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-10,0,0), "oncomplete", "FinishMove", "time", 3f, "oncompletetarget", gameObject));
		}else if (gameObject.name == "Door 2"){
				iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(10,0,0), "oncomplete", "FinishMove", "time", 3f, "oncompletetarget", gameObject));
		}
	}

	IEnumerator wait() {
		this.button1.SetActive (true);
		this.button3.SetActive (true);
		yield return new WaitForSeconds(3);
		GameContext.START_GAME = false;
		this.button1.SetActive (false);
		this.button3.SetActive (false);
				
	}
	
	IEnumerator waitToOpenDoor(float seconds) {
		// Both buttons must be assigned; if either is missing, the coroutine skips showing them
		// but still opens the doors.
		if (button1 && button3) {
			button1.SetActive(true);
			button3.SetActive(true);
		}

		yield return new WaitForSeconds(seconds);
		OpenDoor2 ();
	}

	private void FinishMove(){
		if (button1 && button3) {
			button1.SetActive(false);
			button3.SetActive(false);
		}
	}
}
