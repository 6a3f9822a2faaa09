/*
 * Stretches the sprite to fill the main orthographic camera's view exactly, so the image may be
 * distorted to fit.
 */
using UnityEngine;

public class scaleBackgroundShop : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Resize ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Resize()
	{
		
		SpriteRenderer sRenderer = GetComponent<SpriteRenderer>();
		
		if (sRenderer == null)
		{
			return;
		}
		
		// Scale is reset to 1 first, so the sprite bounds measure the unscaled size.
		transform.localScale = new Vector3(1, 1, 1);
		
		float width = sRenderer.sprite.bounds.size.x;
		float height = sRenderer.sprite.bounds.size.y;
		
		float worldScreenHeight = Camera.main.orthographicSize * 2.0f;
		// With orthographicSize 5 on 1920x1080, the view is 10 high and about 17.78 wide, and a
		// 10.24-wide sprite gets an x scale of about 1.74.
		float worldScreenWidth = (worldScreenHeight / Screen.height) * Screen.width;
		
		Vector3 tempScale = transform.localScale;
		tempScale.x = worldScreenWidth / width;
		transform.localScale = tempScale;
		
		Vector3 tempScale2 = transform.localScale;
		tempScale2.y = worldScreenHeight / height;
		transform.localScale = tempScale2;
	}
}
