using UnityEngine;

public class SortingTextMesh : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Puts the text mesh on the "TextMesh" sorting layer so it draws over sprites.
		gameObject.renderer.sortingLayerName = "TextMesh";
		if (gameObject.name != "PST") {
			gameObject.GetComponent<TextMesh>().color = Color.yellow;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
