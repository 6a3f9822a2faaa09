/*
 * Gives map-editor buttons scale feedback on press, hover and exit, then acts on release by name.
 * Reset shows a confirm dialog over a fade. OK clears the map through the InitUserMap on "Main
 * Camera", and both OK and cancel hide the dialog and fade after 0.1 seconds. Open and save do
 * nothing.
 */
using UnityEngine;
using System.Collections;

public class Construction_Button : MonoBehaviour {
	private Vector3 currentScale;
	public GameObject fade;
	public GameObject dialog;
	void Start()
	{
		currentScale = gameObject.transform.localScale;
	}
	void OnMouseDown()
	{
		gameObject.transform.localScale = new Vector3(currentScale.x-0.2f,currentScale.y-0.2f,1);
	}
	void OnMouseOver()
	{
		gameObject.transform.localScale = new Vector3(currentScale.x+0.2f,currentScale.y+0.2f,1);
	}
	void OnMouseExit()
	{
		gameObject.transform.localScale = new Vector3(currentScale.x,currentScale.y,1);
	}
	void OnMouseUp()
	{
		gameObject.transform.localScale = new Vector3(currentScale.x,currentScale.y,1);
		
		
		switch(gameObject.name)
		{
		case "btn_open":
			break;
		case "btn_save":
			break;
		case "btn_reset":
			
			dialog.SetActive(true);
			fade.SetActive(true);
			
			break;
		case "btn_confirm_ok":
			// ClearMap runs before the wait starts, so the map is already empty when the dialog
			// hides.
			GameObject.Find("Main Camera").GetComponent<InitUserMap>().ClearMap();
			StartCoroutine(wait());
			break;
		case "btn_confirm_cancel":
			StartCoroutine(wait());
			break;
		default:
			break;
		}
		
	}

	public IEnumerator wait(){

		yield return new WaitForSeconds(0.1f);
		dialog.SetActive(false);
		fade.SetActive(false);
	}

}
