/*
 * Drives a GUIText label that follows a world object. Each frame it picks the text by the object's
 * name: game over gives "GAME" and "OVER", a win gives "STATE" and "COMPLETE", and "label 2" is
 * cleared. Game over is checked before a win. It then moves the label to the target's viewport
 * position, the coordinate space GUIText uses.
 */
using UnityEngine;

public class MoveText : MonoBehaviour {
	
	public Transform target;
	
	
	// Use this for initialization
	void Start () {
		// Integer math: a size of 20 on a 480-pixel-high screen becomes 20*480/320 = 30.
		GetComponent<GUIText>().fontSize = GetComponent<GUIText>().fontSize * Screen.height / 320; 
	}
	
	// Update is called once per frame
	void Update () {
		switch (gameObject.name) {
		case "label 1" : 
			if (GameContext.IS_GAME_OVER) {
				guiText.text = "GAME";
				guiText.color = Color.yellow;
			} else if (GameContext.IS_WIN) {
				guiText.text = "STATE";
				guiText.color = Color.yellow;
			}
			break;
		case "label 2" : 
			if (GameContext.IS_GAME_OVER) {
				guiText.text = string.Empty;
			} else if (GameContext.IS_WIN) {
				guiText.text = string.Empty;
			}
			break;
		case "label 3" :
			if (GameContext.IS_GAME_OVER) {
				guiText.text = "OVER";
				guiText.color = Color.yellow;
			} else if (GameContext.IS_WIN) {
				guiText.text = "COMPLETE";
				guiText.color = Color.yellow;
			}
			break;
		case "Text Time" :
				guiText.color = Color.yellow;
			break;
		case "Text Level" :
			guiText.color = Color.yellow;
			break;
		default:
			break;
		}
		// The target must be assigned; a null target throws on every frame.
		transform.position = Camera.main.WorldToViewportPoint(target.position);
	}
}
