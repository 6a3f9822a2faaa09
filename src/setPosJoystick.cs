using UnityEngine;

public class setPosJoystick : MonoBehaviour {
	private EasyJoystick ej;
	
	// Use this for initialization
	void Start () {
		ej = GetComponent<EasyJoystick>();
		
		
		// Scales a 960-wide layout offset to 640 wide; e.g. x = 90 gives 60.
		float ratio = 640.0f / 960.0f;
		float posX = ej.JoystickPositionOffset.x * ratio;
		ej.JoystickPositionOffset = new Vector2(posX, ej.JoystickPositionOffset.y);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
