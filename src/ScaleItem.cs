/*
 * Stretches or shifts an item once at Start to match the screen aspect ratio, with the changes
 * chosen by tag and name.
 */
using UnityEngine;

public class ScaleItem : MonoBehaviour {

	// Use this for initialization
	void Start () {
		float ratio = (float)(640 * Screen.width) / (960 * Screen.height);
		float wScale = transform.localScale.y * ratio;
		float xR = transform.localPosition.x * ratio;
		// Any tag other than "Bound", "button" and "Bound2" takes this branch. The x scale is
		// multiplied by y-scale*ratio: a scale of (1, 2) with ratio 1.2 gives wScale 2.4 and an x
		// scale of 2.4. z is forced to 0.1.
		if (gameObject.tag != "Bound" && gameObject.tag != "button" && gameObject.tag != "Bound2") {
			transform.localScale = new Vector3(wScale * transform.localScale.x, transform.localScale.y, 0.1f);
			transform.localPosition = new Vector3(xR, transform.localPosition.y, 0);
		
		}
		else if(gameObject.name == "Bound1" || gameObject.name == "Bound2"){
			transform.localPosition = new Vector3(transform.localPosition.x * ratio, transform.localPosition.y, 0);
		} else if(gameObject.name == "Bound4" || gameObject.name == "Bound3"){
			// Bound3 and Bound4 are stretched only vertically, by ratio.
			transform.localScale = new Vector3(transform.localScale.x, ratio * transform.localScale.y, 0);
		} else if (gameObject.tag == "button" || gameObject.tag == "brick" || gameObject.tag == "stone") {
			transform.localPosition = new Vector3(xR, transform.localPosition.y, 0);
			// Both axes are multiplied by the same wScale, so the button's proportions are kept
			// while it grows.
			transform.localScale = new Vector3(wScale * transform.localScale.x, wScale * transform.localScale.y, 0.1f);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
