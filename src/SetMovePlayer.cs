/*
 * Maps presses on the four arrow images, recognised by GameObject name, to the GameContext.IS_MOVE
 * flags that ControlPlayer.SetMoveTank reads. Each flag is set on mouse down and cleared on mouse
 * up; an object with any other name changes nothing.
 */
using UnityEngine;

public class SetMovePlayer : MonoBehaviour {
	void OnMouseDown() {
		if (gameObject.name == "img down") {
			GameContext.IS_MOVE_DOWN = true;
		} 
		if (gameObject.name == "img up") {
			GameContext.IS_MOVE_UP = true;
		}
		if (gameObject.name == "img left") {
			GameContext.IS_MOVE_LEFT = true;
		}
		if (gameObject.name == "img right") {
			GameContext.IS_MOVE_RIGHT = true;
		}
	}

	void OnMouseUp() {
		if (gameObject.name == "img down") {
			GameContext.IS_MOVE_DOWN = false;
			Debug.Log("is up");
		} 
		if (gameObject.name == "img up") {
			GameContext.IS_MOVE_UP = false;
		}
		if (gameObject.name == "img left") {
			GameContext.IS_MOVE_LEFT = false;
		}
		if (gameObject.name == "img right") {
			GameContext.IS_MOVE_RIGHT = false;
		}
	}
}
