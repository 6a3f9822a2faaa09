using UnityEngine;

/// <summary>
/// Empty placeholder with no behaviour of its own.
/// </summary>
public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

       
        
	}
	
	// Update is called once per frame
	void Update () {

	}
}
