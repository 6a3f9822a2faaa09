// Stand-in for the EasyTouch plug-in's virtual joystick (not available here): the host pushes and releases it.
using System;
using UnityEngine;

public delegate void JoystickMoveHandler(MovingJoystick move);
public delegate void JoystickMoveEndHandler(MovingJoystick move);

public class MovingJoystick
{
	public Vector2 joystickAxis;

	/// <summary>
	/// The axis's direction with 0 up and clockwise positive, in -180..180 (radians when not inDegree).
	/// </summary>
	public float Axis2Angle(bool inDegree)
	{
		double angle = Math.Atan2(joystickAxis.x, joystickAxis.y);
		return (float)(inDegree ? angle * 180 / Math.PI : angle);
	}
}

public class EasyJoystick : MonoBehaviour
{
	public static event JoystickMoveHandler On_JoystickMove;
	public static event JoystickMoveEndHandler On_JoystickMoveEnd;
	/// <summary>
	/// A hidden joystick takes no input.
	/// </summary>
	public bool visible = true;
	public Vector2 JoystickPositionOffset;
	bool pushed;
	Vector2 axis;

	/// <summary>
	/// Host hook: holds the stick at this axis until Release.
	/// </summary>
	public void Push(Vector2 axis)
	{
		this.axis = axis;
		pushed = true;
	}

	/// <summary>
	/// Host hook: lets go of the stick, which raises On_JoystickMoveEnd once.
	/// </summary>
	public void Release()
	{
		if (!pushed) {
			return;
		}
		pushed = false;
		if (On_JoystickMoveEnd != null) {
			On_JoystickMoveEnd(new MovingJoystick { joystickAxis = axis });
		}
	}

	void Update()
	{
		if (pushed && visible && On_JoystickMove != null) {
			On_JoystickMove(new MovingJoystick { joystickAxis = axis });
		}
	}
}
