using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of JOBS.md on the example's scene, with the rules that the job rests on.
public class JobTests
{
	MyButtomEvents events = Example.Build();
	StringWriter sounds = new StringWriter();

	public JobTests() => Console.SetOut(sounds);

	static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType(typeof(T)) as T;
	static WheelCollider Wheel(int i) => Find<CarUral>().driveWheels[i];
	static void Frame() => StandIn.Frame(0.1f);
	/// <summary>
	/// Frame never clears Input.touches, so this touch is seen again by every later frame until
	/// another one replaces it.
	/// </summary>
	static void Touch(TouchPhase phase, float x, float y) { Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) } }; Frame(); }

	void Play()
	{
		events.EventDown("Play");
		Frame();
		events.EventDown("SelectCar");
		Frame();
	}

	[Fact]
	public void ScreenStaysAwake()
	{
		Screen.sleepTimeout = 0;
		Frame();
		Assert.Equal(-1, Screen.sleepTimeout);
	}

	[Fact]
	public void ChooseTruckAndStart()
	{
		events.EventDown("Play");
		Frame();
		Assert.True(events.selectCar.activeSelf && !events.buttonPlay.activeSelf);
		GameObject[] cars = Find<CarSelect>().cars;
		events.EventDown("PrevCar");
		Assert.True(cars[1].activeSelf && !cars[0].activeSelf);
		events.EventDown("NextCar");
		events.EventDown("NextCar");
		// A second body is forced on so the check below can show that SelectCar re-hides every
		// body but the chosen one.
		cars[0].SetActive(true);
		events.EventDown("SelectCar");
		Frame();
		// PrevCar wraps index 0 to 1 with two bodies, then the two NextCar calls move it to 0 and
		// back to 1, so Body2 is the chosen one.
		Assert.True(cars[1].activeSelf && !cars[0].activeSelf && !events.selectCar.activeSelf && events.gameGUI.activeSelf);
		// 100 is CarUral's motorTorque with the low gear off.
		Assert.True(Wheel(0).motorTorque == 100 && Find<SmoothFollowC>().transform.position.z == -10);
	}

	[Fact]
	public void SteeringWheelDrivesTruck()
	{
		Play();
		RuleControl rule = Find<RuleControl>();
		rule.maximumAngle = 100;
		Touch(TouchPhase.Began, 215, 400);
		Touch(TouchPhase.Moved, 400, 215);
		// steerAngle is GetAngle() times maxSteerAngle 30, so 27 means GetAngle gave 0.9; wheel 2
		// is rear, outside steerWheels, and stays at 0.
		Assert.True(Wheel(1).steerAngle == 27 && Wheel(2).steerAngle == 0);
		Assert.Equal(Matrix4x4.identity, GUI.matrix);
		// Inside the 20 px dead zone nothing turns; past the maximum the angle is clamped.
		Touch(TouchPhase.Moved, 215, 225);
		Assert.Equal(90, rule.wheelAngle, 3);
		Touch(TouchPhase.Moved, 216, 30);
		Touch(TouchPhase.Ended, 216, 30);
		Assert.Equal(1, rule.GetAngle());
		Frame();
		Assert.Equal(80, rule.wheelAngle, 3);
		rule.wheelAngle = -5;
		Frame();
		Assert.Equal(0, rule.wheelAngle);
	}

	[Fact]
	public void WheelModelsFollowColliders()
	{
		Play();
		Transform model = Find<CarUral>().wheels[0].transform;
		Assert.Equal(0.5f, model.position.y, 4);
		Wheel(0).rpm = 100;
		Wheel(0).transform.position = new Vector3(-1, 5, 2);
		Frame();
		Assert.Equal(4.7f, model.position.y, 4);
		// Lifting wheel 0 with the differential open leaves its axle partner, wheel 1, with no
		// torque that frame; once Diff blocks it, wheel 1 keeps its 100.
		Assert.True(Find<CarUral>().wheels[0].RotationValue == 60 && Wheel(1).motorTorque == 0);
		events.EventCheck("Diff", true);
		Frame();
		Assert.Equal(100, Wheel(1).motorTorque);
	}

	[Fact]
	public void Switches()
	{
		Play();
		events.EventCheck("Light", true);
		events.EventCheck("Low", true);
		events.EventCheck("Diff", true);
		Frame();
		// Low on doubles the torque through lowRatio 2: 100 × 2 = 200.
		Assert.True(events.fary.activeSelf && Wheel(3).motorTorque == 200);
		// The sounds come in switch order; the Light switch plays none.
		Assert.Equal("sound: Low\nsound: Diff\n", sounds.ToString());
		events.EventCheck("Light", false);
		// The lower-case name does not switch the headlights back on.
		events.EventCheck("light", true);
		Assert.False(events.fary.activeSelf);
	}

	[Fact]
	public void Horn()
	{
		events.EventDown("Gudok");
		Assert.Equal("sound: horn\n", sounds.ToString());
	}

	[Fact]
	public void CameraFollowsAndCycles()
	{
		Transform camera = Find<SmoothFollowC>().transform;
		Play();
		Assert.True(camera.position.y == 7 && camera.position.z == -10);
		Assert.Equal(30.964f, camera.eulerAngles.x, 2);
		events.EventDown("Cam");
		Frame();
		Assert.Equal(0.99f, camera.position.z, 4);
		events.EventDown("Cam");
		events.EventDown("Cam");
		events.EventDown("Cam");
		Assert.Equal(10, Find<SmoothFollowC>().distance);
	}

	[Fact]
	public void PauseResumeMenu()
	{
		Play();
		events.EventDown("Pause");
		Assert.True(events.pauseMenu.activeSelf && !events.gameGUI.activeSelf && Time.timeScale == 0);
		events.EventDown("Resume");
		Assert.True(!events.pauseMenu.activeSelf && events.gameGUI.activeSelf && Time.timeScale == 1);
		events.EventDown("Pause");
		events.EventDown("Menu");
		Frame();
		Assert.True(!events.pauseMenu.activeSelf && events.buttonPlay.activeSelf && Time.timeScale == 1);
		// StopGame zeroes the drive, and the camera is back at its built position, z = -20.
		Assert.True(Wheel(0).motorTorque == 0 && Find<SmoothFollowC>().transform.position.z == -20);
	}

	[Fact]
	public void CrashWinReplay()
	{
		Play();
		events.Crash();
		Assert.True(!events.gameGUI.activeSelf && events.failedMenu.activeSelf);
		events.EventDown("Menu");
		Find<CarUral>().transform.position = new Vector3(3, 0, 3);
		events.EventDown("Replay");
		Frame();
		Assert.True(events.gameGUI.activeSelf && !events.failedMenu.activeSelf && Time.timeScale == 1);
		// Replay puts the truck back at the pose CarUral saved in Start, so the moved x of 3
		// returns to 0.
		Assert.True(Find<CarUral>().transform.position.x == 0 && Wheel(0).motorTorque == 100);
		events.Win();
		Assert.True(!events.gameGUI.activeSelf && events.WinMenu.activeSelf);
		events.EventDown("Resume");
		events.HideGUI();
		Assert.False(events.gameGUI.activeSelf);
	}

	[Fact]
	public void Tutorial()
	{
		Time.timeScale = 0;
		events.EventDown("FadeTut");
		Assert.True(Time.timeScale == 1 && !events.tutMenu.activeSelf && events.gameGUI.activeSelf);
	}

	[Fact]
	public void SpriteSorting()
	{
		GameObject parent = new GameObject("Parent"), sprite = new GameObject("Sprite");
		sprite.transform.parent = parent.transform;
		Renderer r = sprite.AddComponent<Renderer>();
		OrderAndLayer sort = sprite.AddComponent<OrderAndLayer>();
		sort.Layer = 2;
		sort.Order = 5;
		Frame();
		sort.SetAboveParent();
		// With no Renderer on the parent, the sprite takes its own Layer and Order.
		Assert.True(r.sortingLayerID == 2 && r.sortingOrder == 5);
		parent.AddComponent<Renderer>().sortingOrder = 7;
		sort.SetAboveParent();
		// Once the parent has a Renderer, the sprite takes the parent's layer (0 by default) and
		// its order plus one: 7 + 1 = 8.
		Assert.True(r.sortingLayerID == 0 && r.sortingOrder == 8);
	}
}
