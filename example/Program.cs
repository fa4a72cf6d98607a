// The start: the host's part. Builds and wires the scene, runs a frame of 0.1 s a line of input, prints the screen.
using System.Linq;
using UnityEngine;

public static class Example {
	// Builds the scene afresh; the tests build theirs here too.
	public static MyButtomEvents Build()
	{
		StandIn.NewScene();
		Screen.height = 1000;
		MyButtomEvents events = new GameObject("Events").AddComponent<MyButtomEvents>();
		// Of the menus, only the Play button and the tutorial start active; the others wait for
		// events to switch them on.
		events.selectCar = Make("SelectCar", false);
		events.buttonPlay = Make("Play", true);
		events.failedMenu = Make("FailedMenu", false);
		events.WinMenu = Make("WinMenu", false);
		events.gameGUI = Make("GameGUI", false);
		events.pauseMenu = Make("PauseMenu", false);
		events.fary = Make("Headlights", false);
		events.tutMenu = Make("Tutorial", true);
		new GameObject("SteeringWheel").AddComponent<RuleControl>().wheelTexture = new Texture2D();

		GameObject truck = new GameObject("Truck");
		CarUral car = truck.AddComponent<CarUral>();
		// Both bodies are children of the truck, so they stay found by FindObjectOfType only while
		// the truck is active; CarSelect leaves one of them active.
		truck.AddComponent<CarSelect>().cars = new[] { Make("Body1", true, truck), Make("Body2", true, truck) };
		car.driveWheels = new WheelCollider[4];
		car.wheels = new WheelPlayer[4];
		for(int i = 0; i < 4; i++)
		{
			// The x offset i % 2 * 2 - 1 gives -1, 1, -1, 1, and z is 2 for i < 2, so wheels 0 and
			// 1 are the front pair and 2 and 3 the rear.
			car.driveWheels[i] = Make("Wheel" + i, true, truck, i % 2 * 2 - 1, 0.7f, i < 2 ? 2 : -2).AddComponent<WheelCollider>();
			car.wheels[i] = Make("WheelModel" + i, true, truck).AddComponent<WheelPlayer>();
			car.wheels[i].wCol = car.driveWheels[i];
		}
		for(int i = 0; i < 4; i++)
			car.wheels[i].wColDiffOff = car.driveWheels[i ^ 1];
		// Only the front pair steers; the rear colliders keep steerAngle 0.
		car.steerWheels = new[] { car.driveWheels[0], car.driveWheels[1] };

		SmoothFollowC follow = Make("Camera", true, null, 0, 10, -20).AddComponent<SmoothFollowC>();
		follow.target = follow.target1 = Make("Target1", true, truck, 0, 1, 0).transform;
		follow.target2 = Make("Target2", true, truck, 0, 2, 1).transform;
		follow.target3 = Make("Target3", true, truck, 1.5f, 1, 2).transform;
		follow.target4 = Make("Target4", true, truck, -1.5f, 1, -2).transform;
		follow.distance = 10f;
		follow.height = 6f;

		AudioGame audio = new GameObject("Audio").AddComponent<AudioGame>();
		audio.source = audio.gameObject.AddComponent<AudioSource>();
		// PlayClip matches on these names, so event code asking for any other name plays nothing.
		audio.clips = new[] { "Low", "Diff", "horn" }.Select(n => new AudioClip { name = n }).ToArray();
		return events;
	}

	static GameObject Make(string name, bool active, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		g.SetActive(active);
		g.transform.parent = parent?.transform;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static void Main()
	{
		MyButtomEvents events = Build();
		CarUral car = Object.FindObjectOfType(typeof(CarUral)) as CarUral;
		RuleControl rule = Object.FindObjectOfType(typeof(RuleControl)) as RuleControl;
		Transform camera = (Object.FindObjectOfType(typeof(SmoothFollowC)) as SmoothFollowC).transform;
		GameObject[] shown = new[] { events.selectCar, events.buttonPlay, events.failedMenu, events.WinMenu, events.gameGUI,
			events.pauseMenu, events.fary, events.tutMenu }.Concat((Object.FindObjectOfType(typeof(CarSelect)) as CarSelect).cars).ToArray();
		// One Touch is reused for every line, so a "touch" line without coordinates keeps the last
		// position.
		Touch touch = new Touch();
		bool down = false;
		string line;
		while((line = System.Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
			string name = words.FirstOrDefault();
			// Touches are cleared on every line, so a touch lasts exactly one frame.
			Input.touches = new Touch[0];
			if(name == "touch" || name == "up")
			{
				// The first "touch" after a release gives Began and later ones Moved: "touch 10
				// 20", "touch", "up" gives Began at (10, 20), Moved there, then Ended there.
				touch.phase = name == "up" ? TouchPhase.Ended : down ? TouchPhase.Moved : TouchPhase.Began;
				down = name == "touch";
				if(words.Length == 3)
					touch.position = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
				Input.touches = new[] { touch };
			}
			else if(words.Length == 2) events.EventCheck(name, words[1] == "on");
			else if(name == "Crash") events.Crash();
			else if(name == "Win") events.Win();
			else if(name == "HideGUI") events.HideGUI();
			else if(name != null) events.EventDown(name);
			// Every line, an empty one too, runs one frame of 0.1 s, which Frame scales by
			// Time.timeScale.
			StandIn.Frame(0.1f);

			Vector3 p = camera.position;
			System.Console.WriteLine($"{string.Join(",", shown.Where(g => g.activeSelf).Select(g => g.name))} | time {Time.timeScale} | wheel {rule.GetAngle():0.00}"
				+ $" | steer/torque {string.Join(" ", car.driveWheels.Select(w => $"{w.steerAngle:0.0}/{w.motorTorque}"))} | camera {p.x:0.0} {p.y:0.0} {p.z:0.0}");
		}
	}
}
