using UnityEngine;
using Xunit;

/// <summary>
/// The jobs the plug-ins carry out for the game: the level strip's page moves (iTween) and the tank's
/// joystick driving (EasyTouch), through the scenes as the start builds them.
/// </summary>
public class PluginJobsTests : TestBase
{
	static float StripX() => GameObject.Find("Levels").transform.position.x;

	static void Press(string name) => EngineHost.Send(GameObject.Find(name), "OnMouseDown");

	[Fact]
	public void ArrowMovesTheStripOnePageAndTakesPressesAgainOnlyAfterFinishMove()
	{
		Load("LevelScreen");
		Press("btnRight");
		EngineHost.RunSeconds(0.25f);
		Assert.Equal(-5f, StripX(), 2);
		Press("btnRight");  // still moving: ignored
		EngineHost.RunSeconds(0.25f);
		Assert.Equal(-10f, StripX(), 3);
		EngineHost.RunSeconds(0.5f);
		Assert.Equal(-10f, StripX(), 3);
		Press("btnRight");
		EngineHost.RunSeconds(0.5f);
		Assert.Equal(-20f, StripX(), 3);
	}

	static GameObject Tank()
	{
		PlayerPrefs.SetInt("LevelMap", 1);
		Load("MainGame");
		EngineHost.RunSeconds(2.1f);  // DrawMap brings the tank in after 2 s
		GameObject tank = GameObject.Find("Tank Player 1");
		Assert.True(tank != null);
		return tank;
	}

	// Holds the joystick at that angle (0 up, 90 right) for some frames, then lets go.
	static void Joystick(float angle, int frames)
	{
		EasyJoystick stick = GameObject.Find("Joystick").GetComponent<EasyJoystick>();
		float a = angle * Mathf.Deg2Rad;
		stick.Push(new Vector2(Mathf.Sin(a), Mathf.Cos(a)));
		EngineHost.RunFrames(frames);
		stick.Release();
	}

	[Fact]
	public void JoystickTurnsTheTankThenDrivesItTheWayItFaces()
	{
		GameObject tank = Tank();
		// setPosJoystick fits the joystick's 960-wide offset to 640.
		Assert.Equal(new Vector2(60, 90), GameObject.Find("Joystick").GetComponent<EasyJoystick>().JoystickPositionOffset);
		Vector3 start = tank.transform.position;
		Joystick(90, 1);
		Assert.Equal(270f, tank.transform.eulerAngles.z, 1);
		Assert.Equal(start.x, tank.transform.position.x, 4);
		Joystick(90, 6);
		Assert.Equal(start.x + 0.1f, tank.transform.position.x, 3);  // speed 1, 6 frames
		Assert.Equal(start.y, tank.transform.position.y, 4);
	}

	[Fact]
	public void JoystickBandEdgesMatchNoDirectionAndEveryOtherAngleOneDirection()
	{
		GameObject tank = Tank();
		Vector3 start = tank.transform.position;
		foreach (float edge in new[] { 45f, -45f, 130f, -130f })
		{
			Joystick(edge, 1);
		}
		Assert.Equal(0f, tank.transform.eulerAngles.z, 1);
		Joystick(-132, 1);  // down only
		Assert.Equal(180f, tank.transform.eulerAngles.z, 1);
		Joystick(-128, 1);
		Assert.Equal(90f, tank.transform.eulerAngles.z, 1);
		Joystick(131, 1);
		Assert.Equal(180f, tank.transform.eulerAngles.z, 1);
		Joystick(44, 1);
		Assert.Equal(0f, tank.transform.eulerAngles.z, 1);
		Assert.Equal(start, tank.transform.position);  // a frame toward a new direction only turns
	}
}
