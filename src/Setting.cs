/*
 * Settings screen that stores volume, difficulty and language in PlayerPrefs from NGUI callbacks.
 * Awake preselects the difficulty toggle from the saved level, and Update restores the defaults
 * whenever GameContext.RESET_KEY_PREF is raised.
 */
using UnityEngine;

public class Setting : MonoBehaviour {

	public UILabel labelVolume;
	public UILabel labelLanguage;

	UISlider slider_volume;
	UIPopupList popupList_language;
	float valueSlider;
	int soundValue;
	public UIToggle[] uiToggle;
	string firstGame;

	/// <summary>
	/// Levels 1 to 3 map to toggle indexes 0 to 2. A missing key reads as 0, which matches no
	/// index, so no toggle is preselected.
	/// </summary>
	void Awake() {
		int stageLevel = PlayerPrefs.GetInt("state level");
		for (int i = 0; i < uiToggle.Length; i++) {
			if (i == stageLevel -1) {
				uiToggle[i].startsActive = true;
			} 	
		}
	}

	void Start () {
		slider_volume = GameObject.Find("Slider_sound").GetComponent<UISlider>();
		labelVolume = GameObject.Find("Label_volume").GetComponent<UILabel>();

	}
	void Update () {
		ResetSetting();
	}

	public void ChangeValueSound() {
		// The slider runs from 0 to 1 and is stored as a percent: 0.756 is saved as 75.6 and the
		// label shows 75%.
		valueSlider = slider_volume.value * 100;
		PlayerPrefs.SetFloat("sound value", valueSlider);
		labelVolume.text = (int)PlayerPrefs.GetFloat("sound value") + "%";
		PlayerPrefs.SetString("FirstGame", "ingame");
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Returns the last stored volume scaled back to 0..1; it stays 0 until ChangeValueSound has
	/// run.
	/// </summary>
	public float GetValueSlider() {
		return valueSlider/100;
	}

	/// <summary>
	/// Toggles fire both on and off. Only the one turning on, matched by name to entries 0..2,
	/// saves level 1, 2 or 3.
	/// </summary>
	public void ChangeValueToggle() {
		if (UIToggle.current.value && UIToggle.current.name.Equals(uiToggle[0].name)) {
			Debug.Log("chose level easy");
			PlayerPrefs.SetInt("state level", 1);
		} else if (UIToggle.current.value && UIToggle.current.name.Equals(uiToggle[1].name)) {
			Debug.Log("chose level normal");
			PlayerPrefs.SetInt("state level", 2);
		} else if (UIToggle.current.value && UIToggle.current.name.Equals(uiToggle[2].name)) {
			Debug.Log("chose level hard");
			PlayerPrefs.SetInt("state level", 3);
		}
		PlayerPrefs.Save();
	}

	public void ChangValuePopupList() {
		string val = UIPopupList.current.value;
		if (val == "Viet Nam") {

			Debug.Log("selected viet nam");
			PlayerPrefs.SetString("language", "VN");
			
			if (labelLanguage) {
				labelLanguage.SetCurrentSelection();
			}
		} else if(val == "English") {
			Debug.Log("selected english");
			PlayerPrefs.SetString("language", "EN");
			
			if (labelLanguage) {
				labelLanguage.SetCurrentSelection();				
			}
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Resets volume to 100% and level to easy, then clears the flag so this runs once per request.
	/// </summary>
	void ResetSetting() {
		if (GameContext.RESET_KEY_PREF) {
			slider_volume.value = 1;
			PlayerPrefs.SetFloat("sound value", 100);
			uiToggle[0].value = true;
			PlayerPrefs.SetInt("state level", 1);
			GameContext.RESET_KEY_PREF = false;
		}
	}
}
