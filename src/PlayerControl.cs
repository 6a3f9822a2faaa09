/*
 * Moves the tank from EasyJoystick events, and the Up arrow key also pushes it forward. Each move
 * event snaps the rotation to one of four directions by the joystick angle and moves along the
 * tank's local up at speed units per second. The up, down, left and right flags record the last
 * direction, and the move-end event clears it. Handlers subscribe in OnEnable and unsubscribe on
 * disable and on destroy, so a disabled tank ignores the joystick.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {
    bool up, down, left, right;
    public float speed = 2;

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKey(KeyCode.UpArrow))
        { gameObject.transform.Translate(Vector3.up * Time.deltaTime * speed); }
	}

    void OnEnable()
    {
        EasyJoystick.On_JoystickMove += On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
    }
    void OnDisable()
    {
        EasyJoystick.On_JoystickMove -= On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
    }
    void OnDestroy()
    {
        EasyJoystick.On_JoystickMove -= On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
    }

    void On_JoystickMove(MovingJoystick move)
    {
        // The angle is compared against the bands below; for example 100 faces right (z -90), -100
        // faces left (z 90) and 170 faces down (z 180).
        float joyPositionAxis2Angle = move.Axis2Angle(true);

        // Bounds are strict, so exactly 45, -45, 130 or -130 matches no branch and the tank stays
        // still that frame.
        if (-45f < joyPositionAxis2Angle && joyPositionAxis2Angle < 45f)
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
            gameObject.transform.Translate(Vector3.up * Time.deltaTime * speed);
            up = true;
            left = false;
            right = false;
            down = false;
        }
        if (45f < joyPositionAxis2Angle && joyPositionAxis2Angle < 130f)
        {
            up = false;
            left = false;
            right = true;
            down = false;
            transform.rotation = Quaternion.Euler(0, 0, -90);
            gameObject.transform.Translate(Vector3.up * Time.deltaTime * speed);
        }
        if (130f < joyPositionAxis2Angle || joyPositionAxis2Angle < -130f)
        {
            up = false;
            left = false;
            right = false;
            down = true;
            transform.rotation = Quaternion.Euler(0, 0, 180);
            gameObject.transform.Translate(Vector3.up * Time.deltaTime * speed);
        }
        if (-130f < joyPositionAxis2Angle && joyPositionAxis2Angle < -45f)
        {
            up = false;
            left = true;
            right = false;
            down = false;
            transform.rotation = Quaternion.Euler(0, 0, 90);
            gameObject.transform.Translate(Vector3.up * Time.deltaTime * speed);
        }
    }

    void On_JoystickMoveEnd(MovingJoystick move)
    {
        // Only the first set flag is cleared; each matched move leaves exactly one flag true, so
        // this is enough to leave all four false.
        if (up)
        {
            up = false;
        }
        else if (down)
        {
            down = false;
        }
        else if (right)
        {
            right = false;
        }
        else if (left)
        {
            left = false;
        }

    }

}
