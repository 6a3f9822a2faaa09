/*
 * Handles presses on in-game buttons by dispatching on the GameObject's name in OnMouseUp, which
 * sets GameContext flags, loads scenes, calls ad or social helpers or toggles sound. Each button
 * shrinks by 0.2 while pressed, grows by 0.2 on hover and returns to its Start scale on exit or
 * release. The sound button keeps its on/off state in the PlayerPrefs key "State Sound" and in a
 * local index, so its icon matches the stored state.
 */
using UnityEngine;
using System.Collections;

public class Button_Game : MonoBehaviour {
    /// <summary>
    /// Captured in Start; every hover and press size is an offset from this value.
    /// </summary>
    private Vector3 currentScale;
    private int index;
    public AudioClip pauseSound;
    public Sprite sprSoundOn;
    public Sprite sprSoundOff;
    private SpriteRenderer sr;
    void Start()
    {
        currentScale = gameObject.transform.localScale;
        if (gameObject.name == "Button Sound")
        {
            sr = GetComponent<SpriteRenderer>();
            SetSound();
        }
    }
    private void SetSound()
    {
        int state_sound = PlayerPrefs.GetInt("State Sound");
        // Any stored value other than SOUND_OFF shows the on icon and leaves index at 0.
        if (state_sound != SoundManager.SOUND_OFF)
        {
            sr.sprite = sprSoundOn;
        }
        else
        {
            sr.sprite = sprSoundOff;
            // index follows the press cycle: 0 means on, and 1 means muted by a press or by the
            // stored SOUND_OFF.
            index = 1;
        }
    }
    void OnMouseDown()
    {
        // Shrinks x and y by 0.2 from the stored scale; z is always forced to 1.
        gameObject.transform.localScale = new Vector3(currentScale.x-0.2f,currentScale.y-0.2f,1);
    }
    void OnMouseOver()
    {
        gameObject.transform.localScale = new Vector3(currentScale.x + 0.2f, currentScale.y + 0.2f, 1);
    }
    void OnMouseExit()
    {
        gameObject.transform.localScale = new Vector3(currentScale.x, currentScale.y, 1);
    }
    void OnMouseUp()
    {
        // Restores the Start scale before acting, so the button looks normal whatever the chosen
        // case does next.
        gameObject.transform.localScale = new Vector3(currentScale.x,currentScale.y,1);
        switch (gameObject.name)
        {
            case "Button Pause":
				ShowAdmob.Instance.ShowInterstitial(0, 2);
			 GameContext.IS_PAUSE_GAME = true;
                SoundManager.PlaySound(pauseSound);
                break;
            case "Button Continue":
                GameContext.IS_PAUSE_GAME = false;
                break;
            case "Share Face":
                FBUtil.Instance().InviteFriend();
                break;
            case "Button Replay":
				GameContext.IS_REPLAY_GAME = true;
				GameContext.IS_PAUSE_GAME = false;
                break;
            case "Button Home":
				GameContext.IS_HOME = true;
				GameContext.IS_PAUSE_GAME = false;
				ShowAdmob.Instance.showBanner();
                break;
			case "btn_next":
				Application.LoadLevel("MainGame");
				GameContext.USER_MAP = true;
				break;
            case "Button Back":
                // INDEX resets at once, but HomeScreen loads only after CloseDoor's 2.5 second
                // wait.
                StartCoroutine(CloseDoor());
                GameContext.INDEX = 1;
                break;
            case "Next Level":
				// After a game over both reset and replay run, after a win only reset runs, and
				// otherwise neither runs; LevelScreen loads in every case.
				if(GameContext.IS_GAME_OVER){
					GameContext.reset();
					GameContext.replay();
				}
				else if(GameContext.IS_WIN){
					GameContext.reset();
				}

				Application.LoadLevel("LevelScreen");
                break;
            case "Home":
				GameContext.reset();
                GameContext.replay();
				Application.LoadLevel("HomeScreen");
                break;
            case "Button Capture Screen":
                FBUtil.Instance().PostWall();
                break;
            case "Button Sound":
                print("enable sound");
                // The first press stores SOUND_OFF; the second press brings index to 2, stores
                // SOUND_ON and shows the on icon. SetSound loads only SOUND_OFF as off, as
                // SoundManager reads it.
                index++;
                PlayerPrefs.SetInt("State Sound", SoundManager.SOUND_OFF);
                sr.sprite = sprSoundOff;
                if (index == 2)
                {
                   
                    index = 0;
                    PlayerPrefs.SetInt("State Sound",SoundManager.SOUND_ON);
                    sr.sprite = sprSoundOn;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// GameObject.Find only returns active objects, so "Door 1" and "Door 2" must be active in the
    /// scene for both doors to close before HomeScreen loads.
    /// </summary>
    IEnumerator CloseDoor()
    {
        GameObject.Find("Door 1").GetComponent<ControlDoor>().CloseDoor();
        GameObject.Find("Door 2").GetComponent<ControlDoor>().CloseDoor();
        yield return new WaitForSeconds(2.5f);
        Application.LoadLevel("HomeScreen");
    }
}
