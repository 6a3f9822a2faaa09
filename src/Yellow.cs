/*
 * Moves its GameObject one 0.56-unit grid cell while an arrow is held, as a 0.2-second linear
 * iTween. It stays inside fixed bounds and never moves onto a cell holding an object tagged blue.
 */
using UnityEngine;

public class Yellow : MonoBehaviour {
    /// <summary>
    /// Cleared when a tween starts and set again by FinishMove, so no arrow can start a new tween
    /// while one runs.
    /// </summary>
    bool isEnableMove = true;
	// Use this for initialization
	void Start () {
        isEnableMove = true; 
	}
	
	// Update is called once per frame
	void Update () {
        // The four checks are separate ifs. When several arrows are held, the first that starts a
        // tween wins, in the order right, left, up, down, and it clears the flag for the rest.
        if (Input.GetKey(KeyCode.RightArrow))
        {
            // The bounds are tested on the current position: right needs x below 6.72, left needs
            // x above 0.56, up needs y below -0.56, and down needs y above -6.72.
            if (transform.position.x < 6.72f)
            {
                // isMove is evaluated before the flag, so its tag search runs on every frame an
                // arrow is held, even mid-tween.
                if (isMove(new Vector3(transform.position.x + 0.56f, transform.position.y)) && isEnableMove)
                {
                    // oncomplete names FinishMove as a string that iTween sends as a message, so
                    // renaming that method would stop moves from being re-enabled.
                    iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(transform.position.x + 0.56f, transform.position.y), "time", 0.2f,
                    "oncomplete", "FinishMove", "easetype", iTween.EaseType.linear));
                    isEnableMove = false;
                }
            }
        }
         if (Input.GetKey(KeyCode.LeftArrow))
        {
            if (transform.position.x > 0.56f)
            {
                if (isMove(new Vector3(transform.position.x - 0.56f, transform.position.y)) && isEnableMove)
                {
                    iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(transform.position.x - 0.56f, transform.position.y), "time", 0.2f,
                    "oncomplete", "FinishMove", "easetype", iTween.EaseType.linear));
                    isEnableMove = false;
                }
            }


        }
        if (Input.GetKey(KeyCode.UpArrow))
        {
            if (transform.position.y < -0.56f)
            {
                if (isMove(new Vector3(transform.position.x, transform.position.y + 0.56f)) && isEnableMove)
                {
                    iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(transform.position.x , transform.position.y+0.56f), "time", 0.2f,
                    "oncomplete", "FinishMove", "easetype", iTween.EaseType.linear));
                    isEnableMove = false;
                }
            }


        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            if (transform.position.y >-6.72f)
            {
                if (isMove(new Vector3(transform.position.x, transform.position.y - 0.56f)) && isEnableMove)
                {
                    iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(transform.position.x, transform.position.y - 0.56f), "time", 0.2f,
                    "oncomplete", "FinishMove", "easetype", iTween.EaseType.linear));
                    isEnableMove = false;
                }
            }


        }
	}
    private bool isMove(Vector3 pos)
    {
        GameObject[] blockers = GameObject.FindGameObjectsWithTag("blue");
        foreach (GameObject g in blockers)
        {
            // Unity's Vector3 equality allows only a tiny tolerance, so a blocker stops the move
            // only when it sits on the exact target cell.
            if (g.transform.position == pos)
            {
                return false;
            }
        }
        return true;
    }
    private void FinishMove()
    {
        isEnableMove = true;
    }
}
