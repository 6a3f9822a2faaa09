/*
 * Sets up one numbered level button on the level select screen. It reads the selected difficulty's
 * highest unlocked level and this level's star count from PlayerPrefs. Levels below the highest
 * unlocked one show their stars at child anchors. Every level up to and including it spawns the
 * unlock prefab at the button and hides the button's own sprite. The label always shows the level
 * number.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class SetTextLevel : MonoBehaviour
{
	public int level;
	public TextMesh textLevel;
	IList<Transform> listChildObj;
	public GameObject star;
	public GameObject levelUnlock;
	int numberStar;
	int curLevelMax;
	int stateLevel;
	SpriteRenderer sr;
	void Start ()
	{
		stateLevel=PlayerPrefs.GetInt("state level");	
		sr=gameObject.GetComponent<SpriteRenderer>();
		if(stateLevel==1)
		{
			curLevelMax=PlayerPrefs.GetInt("levelEasyMaxUnlock");
			numberStar=PlayerPrefs.GetInt("starEasy"+level);
		}else if(stateLevel==2)
		{
			curLevelMax=PlayerPrefs.GetInt("levelNormalMaxUnlock");
			numberStar=PlayerPrefs.GetInt("starNormal"+level);
		}
		else if(stateLevel==3)
		{
			curLevelMax=PlayerPrefs.GetInt("levelHardMaxUnlock");
			numberStar=PlayerPrefs.GetInt("starHard"+level);
		}
		
		listChildObj=new List<Transform>();
		// Example: with 5 unlocked, levels 1 to 4 get stars and the unlock prefab, level 5 gets
		// only the prefab, and levels from 6 up keep the plain sprite.
		if(level<curLevelMax)
		{
			LoadStar();
		}
		if(level<=curLevelMax)
		{
			Instantiate(levelUnlock,transform.position,transform.rotation);
			sr.enabled=false;
		}
		// Concatenating with an empty string turns the int into its text.
		textLevel.text=string.Empty+level;
		textLevel.renderer.sortingLayerName="Tank";
	}
	void LoadStar()
	{
		// Anchors are read by child index, so they must be the first three children; two stars use
		// anchors 0 and 2.
		foreach (Transform child in this.gameObject.transform)
		{
			listChildObj.Add(child);
		}
		if(numberStar==1)
		{	
			GameObject star1=Instantiate(star,listChildObj[0].position,listChildObj[1].rotation)as GameObject;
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
