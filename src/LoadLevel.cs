/*
 * Sets up the level select screen and exposes a singleton that Level1 uses to pause the screen's
 * music. On start it plays its own audio source, shows the difficulty name in the stored language
 * and reads the highest unlocked level for that difficulty. That number selects a group of 15
 * levels. It does this by setting ButtonLevelScreen.i and GameContext.INDEX and calling MoveRight
 * once on btnMoveRight's ButtonLevelScreen.
 */
using UnityEngine;
public class LoadLevel:MonoBehaviour
{
	private static LoadLevel mInstance=null;
	public static LoadLevel Instance
	{
		get
		{
			// The instance is found by a scene search on first access and then cached; if none
			// exists, the search repeats on each access and returns null.
			if(mInstance==null)
			{
				mInstance=GameObject.FindObjectOfType(typeof(LoadLevel))as LoadLevel;
			}
			return mInstance;
		}
	}
	public TextMesh textStateLevel;
	public GameObject btnMoveRight;
	public GameObject levels;
	int stateLevel;
	int curLevelMaxUnlock;
	int i;
	string language;
	AudioSource myclip;
	void Start ()
	{
		language=PlayerPrefs.GetString("language");
		myclip=gameObject.GetComponent<AudioSource>();
		SoundManager.PlaySound(myclip);
		ButtonLevelScreen indexScreenLevel=btnMoveRight.GetComponent<ButtonLevelScreen>();
		stateLevel=PlayerPrefs.GetInt("state level");
		if(stateLevel==1)
		{
			// An unrecognised or missing language leaves the text unchanged.
			if(language=="EN")
			{
				textStateLevel.text="EASY MODE";
			}else if(language=="VN")
			{
				textStateLevel.text="Chế Độ: Dễ";
			}else if(language=="CN")
			{
				textStateLevel.text="简易模式";
			}else if(language=="RU")
			{
				textStateLevel.text="легкий режим";
			}
			curLevelMaxUnlock=PlayerPrefs.GetInt("levelEasyMaxUnlock");
		}
		else if(stateLevel==2)
		{
			if(language=="EN")
			{
				textStateLevel.text="NORMAL MODE";
			}else if(language=="VN")
			{
				textStateLevel.text="Bình thường";
			}else if(language=="CN")
			{
				textStateLevel.text="正常";
			}else if(language=="RU")
			{
				textStateLevel.text="нормально";
			}
			curLevelMaxUnlock=PlayerPrefs.GetInt("levelNormalMaxUnlock");
		}
		else if(stateLevel==3)
		{
			if(language=="EN")
			{
				textStateLevel.text="HARD MODE";
			}else if(language=="VN")
			{
				textStateLevel.text="Chế Độ: Khó";
			}else if(language=="CN")
			{
				textStateLevel.text="困难模式";
			}else if(language=="RU")
			{
				textStateLevel.text="жесткий режим";
			}
			curLevelMaxUnlock=PlayerPrefs.GetInt("levelHardMaxUnlock");
		}
		// Example: 20 unlocked gives i = 0 and INDEX 1, and 40 gives i = 1 and INDEX 2; 15 or
		// fewer, or more than 60, only sets i = 0, and MoveRight is not called.
		if(curLevelMaxUnlock >15 && curLevelMaxUnlock<=30 )
		{		
			ButtonLevelScreen.i=0f;
			GameContext.INDEX=1;		
			indexScreenLevel.MoveRight();
		}
		else if(curLevelMaxUnlock >30 && curLevelMaxUnlock<=45)
		{		
			ButtonLevelScreen.i=1f;
			GameContext.INDEX=2;
			indexScreenLevel.MoveRight();
		}
		else if(curLevelMaxUnlock >45 && curLevelMaxUnlock <=60)
		{		
			GameContext.INDEX=3;
			ButtonLevelScreen.i=2f;
			indexScreenLevel.MoveRight();
		}
		else
		{
			ButtonLevelScreen.i=0f;
		}
	}
	/// <summary>
	/// Start must have run first so that myclip is assigned.
	/// </summary>
	public void PauseMusic()
	{
		myclip.Pause();
	}
}
