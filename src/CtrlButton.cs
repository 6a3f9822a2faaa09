/*
 * Hides the left arrow on the first page (INDEX 1) and the right arrow on the last page (INDEX 4)
 * by moving each to (100,100,0), and restores their Start positions on other pages. Escape or the
 * left arrow key returns to HomeScreen and resets INDEX to 1.
 */
using UnityEngine;

public class CtrlButton : MonoBehaviour {

	public GameObject btn_left;
	public GameObject btn_rith;
	Vector3 btn_left_pos;
	Vector3 btn_rith_pos;

	// Use this for initialization
	void Start () {
		btn_left_pos = btn_left.transform.position;
		btn_rith_pos = btn_rith.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(GameContext.INDEX == 1)
			btn_left.transform.position = new Vector3(100,100,0);
		else if(GameContext.INDEX > 1)
			btn_left.transform.position = btn_left_pos;
		
		if(GameContext.INDEX == 4)
			btn_rith.transform.position = new Vector3(100,100,0);
		else if(GameContext.INDEX < 4)
			btn_rith.transform.position = btn_rith_pos;

		if(Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.LeftArrow)){
			Application.LoadLevel("HomeScreen");
			GameContext.INDEX = 1;
		}
	}
}
