// Stand-in for the NGUI widgets the game uses (not available here): values and change handlers, nothing drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";

	/// <summary>
	/// Shows the value of the popup list that is changing.
	/// </summary>
	public void SetCurrentSelection()
	{
		if (UIPopupList.current != null) {
			text = UIPopupList.current.value;
		}
	}
}

public class UISlider : MonoBehaviour
{
	public List<Action> onChange = new List<Action>();
	float mValue;

	public float value {
		get { return mValue; }
		set {
			if (mValue == value) {
				return;
			}
			mValue = value;
			onChange.ForEach(handler => handler());
		}
	}
}

public class UIToggle : MonoBehaviour
{
	public static UIToggle current;
	public bool startsActive;
	// Toggles of one group other than 0 are radio buttons: turning one on turns the others off.
	public int group;
	public List<Action> onChange = new List<Action>();
	bool mValue;

	public bool value {
		get { return mValue; }
		set {
			if (mValue == value) {
				return;
			}
			mValue = value;
			if (value && group != 0) {
				foreach (UIToggle other in FindObjectsOfType(typeof(UIToggle))) {
					if (other != this && other.group == group) {
						other.value = false;
					}
				}
			}
			current = this;
			onChange.ForEach(handler => handler());
		}
	}

	void Start()
	{
		value = startsActive;
	}
}

public class UIPopupList : MonoBehaviour
{
	public static UIPopupList current;
	public List<string> items = new List<string>();
	public List<Action> onChange = new List<Action>();
	string mValue;

	public string value {
		get { return mValue; }
		set {
			if (mValue == value) {
				return;
			}
			mValue = value;
			current = this;
			onChange.ForEach(handler => handler());
		}
	}
}

public class UIPlaySound : MonoBehaviour
{
	public float volume = 1f;
}
