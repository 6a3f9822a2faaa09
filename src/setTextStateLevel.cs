/*
 * Sets a yellow TextMesh label that names the stored difficulty level in the stored language,
 * after scaling its x position for the screen's shape. Both values are read once in Start from
 * PlayerPrefs, and Update is empty, so later changes to them are not shown.
 */
using UnityEngine;

public class setTextStateLevel : MonoBehaviour {
	TextMesh textMesh;
	string language;
	int stateLevel;
	// Use this for initialization
	void Start () {
		 textMesh = gameObject.GetComponent<TextMesh>();
		 textMesh.color = Color.yellow;
		 // The cast applies to the numerator, so this is float division. At 960x640 the ratio is
		 // 1; at 1136x640 it is 727040/614400, about 1.18.
		 float ratio = (float)(640 * Screen.width) / (960 * Screen.height);
		 float posX = transform.localPosition.x * ratio;
		 transform.localPosition = new Vector3(posX, transform.localPosition.y, 0.0f);
		 gameObject.renderer.sortingLayerName = "TextMesh";
		 gameObject.renderer.sortingOrder = 2;
		language = PlayerPrefs.GetString("language");
		// Missing keys give 0 and an empty string, which match no branch, so the mesh keeps its
		// existing text.
		stateLevel = PlayerPrefs.GetInt("state level");
		 // Language codes are compared exactly and case-sensitively.
		 if(stateLevel == 1)
		 {
			if(language == "EN")
			{
				textMesh.text = "EASY";
			}
			else if(language == "VN")
			{
				 textMesh.text = "DỄ";
			}
			else if(language == "CN")
			{
				 textMesh.text = "易";
			}
			else if(language == "RU")
			{
				 textMesh.text = "легко";
			}
		}
		 else if(stateLevel == 2)
		 {
			if(language == "EN")
			{
				textMesh.text = "NORMAL";
			}
			else if(language == "VN")
			{
				 textMesh.text = "Bình thường";
			}
			else if(language == "CN")
			{
				 textMesh.text = "正常";
			}
			else if(language == "RU")
			{
				 textMesh.text = "нормально";
			}
		}
		
		else if(stateLevel == 3)
		{
			if(language == "EN")
			{
				textMesh.text = "HARD";
			}
			else if(language == "VN")
			{
				 textMesh.text = "KHÓ";
			}
			else if(language == "CN")
			{
				 textMesh.text = "硬";
			}
			else if(language == "RU")
			{
				 textMesh.text = "трудно";
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
