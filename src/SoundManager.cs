/*
 * Static sound helpers gated by the "State Sound" pref: a value equal to SOUND_OFF mutes, and any
 * other value, including an unset 0, counts as on. PlaySound reads the pref on every call, so a
 * change takes effect at once. SoundConfig sets every UIPlaySound volume to 0 or 1.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public const int SOUND_OFF = 1;
	public const int SOUND_ON = 2;
	
	static bool soundEnabled;
	
	
	public static void SoundConfig() {
	
		soundEnabled = PlayerPrefs.GetInt("State Sound") == SoundManager.SOUND_OFF ? false : true;
		
		UIPlaySound[] playSounds = FindObjectsOfType(typeof(UIPlaySound)) as UIPlaySound[];
	
		foreach(UIPlaySound s in playSounds) {
			if (!soundEnabled) {
				s.volume = 0;
			} else {
				s.volume = 1;
			}
		}
	}
	
	public static void PlaySound(AudioClip clip) {
		soundEnabled = PlayerPrefs.GetInt("State Sound") == SoundManager.SOUND_OFF ? false : true;
		
		if (!soundEnabled) {
			return;
		}

		if (clip !=  null) {
			// Plays a one-shot copy at the world origin.
			AudioSource.PlayClipAtPoint(clip, Vector3.zero);
		}
	}
	
	public static void PlaySound(AudioSource clip) {
		soundEnabled = PlayerPrefs.GetInt("State Sound") == SoundManager.SOUND_OFF ? false : true;
		
		if (!soundEnabled) {
			return;
		}
		
		if (clip !=  null) {
			clip.Play();
		}
		
	}
	
	
}
