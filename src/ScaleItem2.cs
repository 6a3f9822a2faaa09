using UnityEngine;

public class ScaleItem2 : MonoBehaviour {

	private float ratio;
	void Awake() {
		// This is the inverse of ScaleItem's ratio: the design aspect over the screen aspect. At
		// 1280x720 it is about 0.84.
		ratio = (float)(Screen.width * 960) / (Screen.height * 640);
	}
	// Use this for initialization
	void Start () {
		Vector3 vc = gameObject.transform.localScale;
		// The x scale is replaced outright, not multiplied, so any x scale set earlier is lost.
		gameObject.transform.localScale = new Vector3 (ratio, vc.y, vc.z);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void LateUpdate() {
	}
}
