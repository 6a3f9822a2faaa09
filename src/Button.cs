/*
 * Turns touch callbacks on the on-screen control images into global GameContext flags, picking the
 * flag by the GameObject's name. Down and stay set a direction or fire flag, and up and exit clear
 * it. The fire image also shows or hides objFire in step with IS_FIRE. A name that matches none of
 * the five images changes nothing.
 */
using UnityEngine;

public class Button : MonoBehaviour {
	public GameObject objFire;

	void OnTouchDown () {

		if( name == "img up"){
			GameContext.IS_MOVE_UP = true;
		}
		if( name == "img down"){
			GameContext.IS_MOVE_DOWN = true;
		}
		if( name == "img left"){
			GameContext.IS_MOVE_LEFT = true;
		}
		if( name == "img right"){
			GameContext.IS_MOVE_RIGHT = true;
		}
		if( name == "img fire"){
			GameContext.IS_FIRE = true;
			objFire.SetActive(true);
		}
	}
	
	void OnTouchUp () {
		if( name == "img up"){
			GameContext.IS_MOVE_UP = false;
		}
		if( name == "img down"){
			GameContext.IS_MOVE_DOWN = false;
		}
		if( name == "img left"){
			GameContext.IS_MOVE_LEFT = false;
		}
		if( name == "img right"){
			GameContext.IS_MOVE_RIGHT = false;
		}
		if( name == "img fire"){
			GameContext.IS_FIRE = false;
			objFire.SetActive(false);
		}
	}

	/// <summary>
	/// Exit clears the same flags as OnTouchUp, so a finger sliding off an image does not leave
	/// movement or fire stuck on.
	/// </summary>
	void OnTouchExit () {
		Debug.Log("touch is exit");
		if( name == "img up"){
			GameContext.IS_MOVE_UP = false;
		}
		if( name == "img down"){
			GameContext.IS_MOVE_DOWN = false;
		}
		if( name == "img left"){
			GameContext.IS_MOVE_LEFT = false;
		}
		if( name == "img right"){
			GameContext.IS_MOVE_RIGHT = false;
		}
		if( name == "img fire"){
			GameContext.IS_FIRE = false;
			objFire.SetActive(false);
		}
		}

	/// <summary>
	/// Stay sets the flag again on every call, so a flag cleared elsewhere comes back while the
	/// touch remains.
	/// </summary>
	void OnTouchStay () {
		Debug.Log("touch is stay");
		if( name == "img up"){
			GameContext.IS_MOVE_UP = true;
		}
		if( name == "img down"){
			GameContext.IS_MOVE_DOWN = true;
		}
		if( name == "img left"){
			GameContext.IS_MOVE_LEFT = true;
		}
		if( name == "img right"){
			GameContext.IS_MOVE_RIGHT = true;
		}
		if( name == "img fire"){
			GameContext.IS_FIRE = true;
			objFire.SetActive(true);
		}
		}
}
