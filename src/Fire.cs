/*
 * Sets GameContext.IS_FIRE while the fire button is pressed and clears it on release.
 */
using UnityEngine;

public class Fire : MonoBehaviour {

	void OnMouseDown() {
		GameContext.IS_FIRE = true;
	}
	
	void OnMouseUp() {
		GameContext.IS_FIRE = false;
	}
}
