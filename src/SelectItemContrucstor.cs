/*
 * Makes the editor's tool buttons behave as one group. A press sets "statebutton" to 2 on every
 * SelectItemContrucstor, then sets its own to 1, overwriting the 2 the loop gave it. It also
 * stores the chosen tool in the "contrucstor" PlayerPrefs string, which Draw and InitUserMap read.
 * The stone button also sets "btn_stone" to 1.
 */
using UnityEngine;

public class SelectItemContrucstor : MonoBehaviour {
	public Animator anim;
	
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnMouseDown()
	{
		SelectItemContrucstor[] otherButton = FindObjectsOfType(typeof(SelectItemContrucstor)) as SelectItemContrucstor[];
		foreach(SelectItemContrucstor c in otherButton)
		{
			c.anim.SetInteger("statebutton",2);
		}
		anim.SetInteger("statebutton",1);
		
		switch(gameObject.name)
		{
		case "btn_constructor_brick":
			PlayerPrefs.SetString("contrucstor","brick");
			break;
		case "btn_constructor_dust":
			PlayerPrefs.SetString("contrucstor","dust");
			break;
		case "btn_constructor_grass":
			PlayerPrefs.SetString("contrucstor","grass");
			break;
		case "btn_constructor_stone":
			PlayerPrefs.SetString("contrucstor","stone");
			anim.SetInteger("btn_stone",1);
			break;
		case "btn_constructor_water":
			PlayerPrefs.SetString("contrucstor","water");
			break;
		case "btn_constructor_clear":
			PlayerPrefs.SetString("contrucstor","clear");
			break;
		default:
			break;
		}
	}
}
