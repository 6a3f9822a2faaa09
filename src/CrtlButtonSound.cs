/*
 * Shows either the sound icon or the mute icon from the stored "State Sound" value, with 0 meaning
 * on and SOUND_OFF meaning muted. Start sets the icons once. Update waits for
 * GameContext.IS_INSTANTIATE, then refreshes the icons, plays or mutes the home-screen music and
 * clears the flag, so each request is handled once. A value matching neither case leaves both
 * icons as they are.
 */
using UnityEngine;

public class CrtlButtonSound : MonoBehaviour {
	public GameObject sound;
	public GameObject soundMute;
	private int stateSound;

	// Use this for initialization
	void Start () {
		stateSound = PlayerPrefs.GetInt ("State Sound");
		if (stateSound == 0) {
			sound.SetActive(true);
			soundMute.SetActive(false);
		}else if (stateSound == SoundManager.SOUND_OFF) {
			soundMute.SetActive(true);
			sound.SetActive(false);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if (GameContext.IS_INSTANTIATE) {
			if(PlayerPrefs.GetInt("State Sound") == 0){
				soundMute.SetActive(false);
				sound.SetActive(true);
				HomeScreenControl.Instance.PlayMusic();
				Debug.Log("state sound is enalbe ");
			}
			else if(PlayerPrefs.GetInt("State Sound") == SoundManager.SOUND_OFF){
				soundMute.SetActive(true);
				sound.SetActive(false);
				HomeScreenControl.Instance.MuteMusic();
			}
			GameContext.IS_INSTANTIATE = false;
		}
	}
}
