using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Home_Button : MonoBehaviour
{
    public GameObject settingScreen;
    public GameObject dialogExit;
	public GameObject soundMute;
    public GameObject fade;
    private void Start()
    {
        
    }
    private void Update()
    {
        if (Input.GetKey(KeyCode.Escape)||Input.GetKey(KeyCode.UpArrow))
        {
            if (!GameContext.isShowDialog)
            {
                dialogExit.SetActive(true);
                iTween.ScaleTo(dialogExit, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", .5f, "speed", 3f, "easetype", iTween.EaseType.spring));
                fade.SetActive(true);
            }
        }
    }
    private void OnClick()
    {
        switch (gameObject.name)
        {
            case "Button_Setting":
                fade.SetActive(true);
                settingScreen.SetActive(true);
                iTween.ScaleTo(settingScreen, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", .5f, "speed", 3f, "easetype", iTween.EaseType.spring));
                PlayerPrefs.SetString("FirstGame", "ingame");
                GameContext.isShowDialog = true;
                break;
            case "Button_exit":
			GooglePlugin.showGooglePlus("renbedor.tankclassical");
                fade.SetActive(true);
                dialogExit.SetActive(true);
                iTween.ScaleTo(dialogExit, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", .5f, "speed", 3f, "easetype", iTween.EaseType.spring));
                break;
            case "Button_Sound":
                PlayerPrefs.SetInt("State Sound",SoundManager.SOUND_OFF);
                GameContext.IS_INSTANTIATE = true;
                break;
            case "Button_Sound_Mute":
                PlayerPrefs.SetInt("State Sound",0);
                GameContext.IS_INSTANTIATE = true;
                break;
            case "Button_Play":
                Application.LoadLevel("LevelScreen");
                break;
            case "Button_close":
                fade.SetActive(false);
                StartCoroutine(wait(.1f));
                GameContext.isShowDialog = false;
                break;
            case "Button_reset":
                GameContext.RESET_KEY_PREF = true;

                Debug.Log("all key player prefs is delete");
                break;
			case "Button_ok":
			#if UNITY_ANDROID
				Application.Quit();
			#else 
				Application.Quit();
			#endif

                break;
            case "Button_cancel":
                fade.SetActive(false);
                StartCoroutine(waitToHideDialogExit(.1f));
                GameContext.isShowDialog = false;
                break;
            case "Button_close_dialog":
                fade.SetActive(false);
                StartCoroutine(waitToHideDialogExit(.1f));
                GameContext.isShowDialog = false;
                break;
            default:
                break;
        }
    }
    IEnumerator wait(float second)
    {
        iTween.ScaleTo(settingScreen, iTween.Hash("scale", new Vector3(.5f, .5f, 1f), "time", .5f, "speed", 3f, "easetype", iTween.EaseType.spring));
        yield return new WaitForSeconds(second);
        settingScreen.SetActive(false);
    }
    IEnumerator waitToHideDialogExit(float second)
    {
        iTween.ScaleTo(dialogExit, iTween.Hash("scale", new Vector3(.5f, .5f, 1f), "time", .5f, "speed", 3f, "easetype", iTween.EaseType.spring));
        yield return new WaitForSeconds(second);
        dialogExit.SetActive(false);
    }
}
