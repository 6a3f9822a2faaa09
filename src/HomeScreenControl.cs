using UnityEngine;
/// <summary>
/// The home screen's music. CrtlButtonSound plays or pauses it when a sound button changes the
/// setting.
/// </summary>
public class HomeScreenControl:MonoBehaviour
{
	private static HomeScreenControl mInstance=null;
	public static HomeScreenControl Instance
	{
		get
		{
			// Finds the instance lazily, so it returns null if no HomeScreenControl is in the scene.
			if(mInstance==null)
			{
				mInstance=GameObject.FindObjectOfType(typeof(HomeScreenControl))as HomeScreenControl;
			}
			return mInstance;
		}
	}
	public void PlayMusic()
	{
		// SoundManager plays it only while the sound setting is on.
		SoundManager.PlaySound(gameObject.GetComponent<AudioSource>());
	}
	public void MuteMusic()
	{
		gameObject.GetComponent<AudioSource>().Pause();
	}
}
