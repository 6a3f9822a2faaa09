/*
 * Drives the level-one button on the level select screen. On start it reads the selected
 * difficulty from PlayerPrefs, then loads that difficulty's level-one star count and its highest
 * unlocked level, and places that many star copies at its child anchors. A click marks the game as
 * started, stores level 1 as the map, and unlocks level 1 when nothing is unlocked yet. A
 * coroutine then closes both doors, pauses the level screen music, hides the banner and loads
 * MainGame after 2.5 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Level1 : MonoBehaviour
{
	public TextMesh textLevel;
	IList<Transform> listChildObj;
	public GameObject star;
	AudioSource myClip;
	int numberStar;
	int stateLevel;
	int curLevel;
	int curLevelMax;
	void Start ()
	{
		myClip=GameObject.Find("Sound").GetComponent<AudioSource>();
		listChildObj=new List<Transform>();
		textLevel.renderer.sortingLayerName="Tank";
		// PlayerPrefs returns 0 for a missing key, so with no stored difficulty no branch runs and
		// both the star count and the unlocked level stay 0.
		stateLevel=PlayerPrefs.GetInt("state level");
		if(stateLevel==1)
		{
			numberStar=PlayerPrefs.GetInt("starEasy1");
			curLevelMax=PlayerPrefs.GetInt("levelEasyMaxUnlock");
		}
		else if(stateLevel==2)
		{
			numberStar=PlayerPrefs.GetInt("starNormal1");
			curLevelMax=PlayerPrefs.GetInt("levelNormalMaxUnlock");
		}
		else if(stateLevel==3)
		{
			numberStar=PlayerPrefs.GetInt("starHard1");
			curLevelMax=PlayerPrefs.GetInt("levelHardMaxUnlock");
		}
		LoadStar();
	}
	void Update ()
	{
	}
	void OnMouseDown()
	{
		GameContext.START_GAME=true;
		PlayerPrefs.SetInt("LevelMap",1);
		if(stateLevel==1)
		{
			// A stored 0 means nothing is unlocked for this difficulty yet; a higher value is left
			// as it is, so replaying level 1 never lowers progress.
			if(curLevelMax==0)
			{
				PlayerPrefs.SetInt("levelEasyMaxUnlock",1);
			}
		}else if(stateLevel==2)
		{
			if(curLevelMax==0)
			{
				PlayerPrefs.SetInt("levelNormalMaxUnlock",1);
			}
		}else if(stateLevel==3)
		{
			if(curLevelMax==0)
			{
				PlayerPrefs.SetInt("levelHardMaxUnlock",1);
			}
		}
		StartCoroutine(WaitToLoadLevel());
		SoundManager.PlaySound(myClip);
	}
	IEnumerator WaitToLoadLevel()
	{
		GameContext.CURRENT_LEVEL=1;
		GameObject.Find("Door 1").GetComponent<ControlDoor>().CloseDoor();
		GameObject.Find("Door 2").GetComponent<ControlDoor>().CloseDoor();
		LoadLevel.Instance.PauseMusic();
		ShowAdmob.Instance.hideBanner();
		// The scene changes only after 2.5 seconds of scaled time, after the doors have been told
		// to close.
		yield return new WaitForSeconds(2.5f);
		Application.LoadLevel("MainGame");
	}
	void LoadStar()
	{
		// Children are collected in hierarchy order, and the star anchors are read by index 0 to
		// 2, so they must be the first three children.
		foreach (Transform child in this.gameObject.transform)
		{
			listChildObj.Add(child);
		}
		// One star uses anchor 0, two stars use anchors 0 and 2, and three use all three; any
		// other count places no star.
		if(numberStar==1)
		{	
			GameObject star1=Instantiate(star,listChildObj[0].position,listChildObj[0].rotation)as GameObject;
			star1.transform.parent=this.gameObject.transform;
			star1.transform.localScale=new Vector3(1f,1f,1f);
		}
		else if(numberStar==2)
		{
			GameObject star1=Instantiate(star,listChildObj[0].position,listChildObj[0].rotation)as GameObject;
			star1.transform.parent=this.gameObject.transform;
			star1.transform.localScale=new Vector3(1f,1f,1f);

			GameObject star2=Instantiate(star,listChildObj[2].position,listChildObj[2].rotation)as GameObject;
			star2.transform.parent=this.gameObject.transform;
			star2.transform.localScale=new Vector3(1f,1f,1f);
		}
		else if(numberStar==3)
		{
			GameObject star1=Instantiate(star,listChildObj[0].position,listChildObj[0].rotation)as GameObject;
			star1.transform.parent=this.gameObject.transform;
			star1.transform.localScale=new Vector3(1f,1f,1f);

			GameObject star2=Instantiate(star,listChildObj[1].position,listChildObj[1].rotation)as GameObject;
			star2.transform.parent=this.gameObject.transform;
			star2.transform.localScale=new Vector3(1f,1f,1f);

			GameObject star3=Instantiate(star,listChildObj[2].position,listChildObj[2].rotation)as GameObject;
			star3.transform.parent=this.gameObject.transform;
			star3.transform.localScale=new Vector3(1f,1f,1f);
		}
	}
}
