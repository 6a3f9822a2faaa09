using UnityEngine;

public class FontScale : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Scales the font linearly from a 480-pixel-high design. For example, size 20 becomes 30
		// at 720 px. Integer division rounds down.
		GetComponent<GUIText>().fontSize = GetComponent<GUIText>().fontSize * Screen.height / 480; 
	}
	
	// Update is called once per frame
	void Update () {
	}
}
