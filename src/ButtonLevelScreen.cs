/*
 * Pages a level strip left or right by tweening it along x in steps of 10 units. It tracks the
 * page in the static i, clamped to 0 to 3, and mirrors it as GameContext.INDEX, 1 to 4.
 * isEnableMove blocks further presses until iTween's oncomplete calls FinishMove.
 */
using UnityEngine;

public class ButtonLevelScreen : MonoBehaviour {

	public GameObject levels;
	public bool isEnableMove = true;
	public static float i = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseDown(){
		if (isEnableMove && gameObject.name == "btnLeft") {
			// INDEX follows the clamped i, so the two counters stay together.
			i--;
			if(i <= 0)
				i = 0;
			GameContext.INDEX = (int)i + 1;
			// Example: with i at 2 the strip moves to x = -20 and INDEX becomes 3.
			iTween.MoveTo(levels,iTween.Hash(
				"x",-i * 10,
				"time",0.5f,
				"oncomplete","FinishMove",
				"easetype",iTween.EaseType.linear,
				"oncompletetarget",gameObject));
			isEnableMove = false;
		}
		else if(isEnableMove && gameObject.name == "btnRight"){
			MoveRight();
		}
		Debug.Log(i);
	}

	public void MoveRight(){
		i ++;
		if(i >= 3)
			i = 3;
		GameContext.INDEX = (int)i + 1;
		iTween.MoveTo(levels,iTween.Hash(
			"x",-i * 10,
			"time",0.5f,
			"oncomplete","FinishMove",
			"easetype",iTween.EaseType.linear,
			"oncompletetarget",gameObject));
		isEnableMove = false;
	}
	void FinishMove(){
		isEnableMove = true;
	}
}
