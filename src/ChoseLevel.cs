/*
 * Turns a level-select object into a clickable button. On start it takes its level from the
 * level_lock-tagged object at exactly its own position, renames itself and moves under the
 * matching "level_lock" object. A click stores the level, flags game start and plays a sound. The
 * doors then close, music pauses and the banner hides, and MainGame loads 2.5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class ChoseLevel : MonoBehaviour {
    public int level;
    private GameObject levelLock;

	private AudioSource myClip;

    // Use this for initialization
    void Start () {
		// This must run first, because the name and the Find below both use level.
		SetLevel();
		this.gameObject.name ="Level Unlock "+level;
		levelLock = GameObject.Find("level_lock "+level);
		this.transform.parent = levelLock.transform;
        gameObject.transform.localScale = new Vector3(1, 1, 1);

        myClip = GameObject.Find("Sound").GetComponent<AudioSource>();

    }
	
	// Update is called once per frame
	void Update () {
        
    }
    


    void OnMouseDown(){
		
		PlayerPrefs.SetInt("LevelMap",level);
        StartCoroutine(WaitToLoadLevel());
        GameContext.START_GAME = true;  // ---start game
        
		SoundManager.PlaySound(myClip);
    }
	
	IEnumerator WaitToLoadLevel() {
        GameObject.Find("Door 1").GetComponent<ControlDoor>().CloseDoor();
        GameObject.Find("Door 2").GetComponent<ControlDoor>().CloseDoor();
        LoadLevel.Instance.PauseMusic();
        ShowAdmob.Instance.hideBanner();
        yield return new WaitForSeconds(2.5f);
        Application.LoadLevel("MainGame");
    }
	
	void SetLevel(){
		GameObject[] gos = GameObject.FindGameObjectsWithTag("level_lock");
		
		foreach(GameObject go in gos){
			// Exact float equality on x and y; with no match, level keeps its inspector value, and
			// with several matches the last one wins.
			if(this.transform.position.x == go.transform.position.x ){
				if(this.transform.position.y == go.transform.position.y){
					level = go.GetComponent<SetTextLevel>().level;
				}
			}
		}
	}
}
