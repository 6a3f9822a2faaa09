/*
 * Static helpers that store a level's stars and score in PlayerPrefs, under keys of difficulty
 * plus level number; for example, easy level 3 uses starEasy3 and scoreEasy3.
 */
using UnityEngine;
public class SaveGame
{
	public static void saveLevelEasy(int curLevel,int star,int score)
	{
		PlayerPrefs.SetInt("starEasy"+curLevel,star);
		PlayerPrefs.SetInt("scoreEasy"+curLevel,score);
	}
	public static void saveLevelNormal(int curLevel,int star,int score)
	{
		PlayerPrefs.SetInt("starNormal"+curLevel,star);
		PlayerPrefs.SetInt("scoreNormal"+curLevel,score);
	}
	public static void saveLevelHard(int curLevel,int star,int score)
	{
		PlayerPrefs.SetInt("starHard"+curLevel,star);
		PlayerPrefs.SetInt("scoreHard"+curLevel,score);
	}
}
