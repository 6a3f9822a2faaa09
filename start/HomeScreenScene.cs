/*
 * Builds the home screen out of Make's parts and wires them together. The music object carries
 * both an AudioSource and HomeScreenControl. The settings screen's slider, three toggles and popup
 * report to one Setting. Ten buttons share a single Home_Button setup pointing at the same
 * settings screen, exit dialog, fade and mute icon.
 */
using UnityEngine;

// The home screen: music, the menu buttons, the sound icons, the settings screen and the exit dialog.
public static class HomeScreenScene
{
	public static void Build()
	{
		Make.MainCamera();
		Make.Sprite("Background").AddComponent<scaleBackgroundShop>();
		GameObject music = Make.Obj("HomeScreenControl");
		Make.Sound(music, "music home");
		// PlayMusic and MuteMusic fetch the AudioSource with GetComponent, so the sound and this
		// component must sit on the same object.
		music.AddComponent<HomeScreenControl>();
		GameObject fade = Make.Sprite("Fade");

		// The settings screen: Setting with the volume slider and label, the difficulty toggles, the language popup.
		GameObject settings = Make.Sprite("Setting_screen");
		Setting setting = settings.AddComponent<Setting>();
		UISlider slider = Make.Obj("Slider_sound", settings, 0, 1).AddComponent<UISlider>();
		// Starting at 1 matches the "100%" the volume label is given below.
		slider.value = 1;
		slider.onChange.Add(setting.ChangeValueSound);
		setting.labelVolume = Make.Obj("Label_volume", settings, 2, 1).AddComponent<UILabel>();
		setting.labelVolume.text = "100%";
		string[] levels = { "Toggle_easy", "Toggle_normal", "Toggle_hard" };
		setting.uiToggle = new UIToggle[3];
		for (int i = 0; i < 3; i++)
		{
			setting.uiToggle[i] = Make.Button(levels[i], settings, -1.5f + i * 1.5f, 0).AddComponent<UIToggle>();
			setting.uiToggle[i].group = 1;
			setting.uiToggle[i].onChange.Add(setting.ChangeValueToggle);
		}
		UIPopupList popup = Make.Button("Popup_language", settings, 0, -1).AddComponent<UIPopupList>();
		popup.items.Add("English");
		popup.items.Add("Viet Nam");
		popup.onChange.Add(setting.ChangValuePopupList);
		setting.labelLanguage = Make.Obj("Label_language", popup.gameObject, 0, -1).AddComponent<UILabel>();
		setting.labelLanguage.text = "English";

		GameObject dialog = Make.Sprite("Dialog_exit");
		string[] names = { "Button_Play", "Button_Setting", "Button_exit", "Button_Sound", "Button_Sound_Mute",
			"Button_close", "Button_reset", "Button_ok", "Button_cancel", "Button_close_dialog" };
		// xs and ys are read by index with names, so the three arrays must stay the same length
		// and order.
		float[] xs = { 0, -3, 3, 3.6f, 3.6f, 2, 0, -1, 1, 2 };
		float[] ys = { -1, -2.4f, -2.4f, 2.6f, 2.6f, 2, -2, -1, -1, 1.5f };
		GameObject[] buttons = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++)
			buttons[i] = Make.Button(names[i], i < 5 ? null : i < 7 ? settings : dialog, xs[i], ys[i]);
		foreach (GameObject button in buttons)
		{
			Home_Button home = button.AddComponent<Home_Button>();
			home.settingScreen = settings;
			home.dialogExit = dialog;
			// buttons[4] is Button_Sound_Mute, which CrtlButtonSound also receives below.
			home.soundMute = buttons[4];
			home.fade = fade;
		}
		CrtlButtonSound icons = Make.Obj("CrtlButtonSound").AddComponent<CrtlButtonSound>();
		icons.sound = buttons[3];
		icons.soundMute = buttons[4];
		// Both start small and hidden; Home_Button scales them in with iTween.
		settings.transform.localScale = dialog.transform.localScale = new Vector3(.5f, .5f, 1);
		// These are hidden only after all references are wired, and Program's
		// GameObject.Find-based commands cannot reach them until they are shown again.
		fade.SetActive(false);
		settings.SetActive(false);
		dialog.SetActive(false);
	}
}
