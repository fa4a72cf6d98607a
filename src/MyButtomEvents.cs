/*
 * Routes UI button events, chosen by string name, to panel visibility, the time scale and the car,
 * camera and car-selection components. Those components are looked up with FindObjectOfType when
 * each event arrives. EventDown runs the flow from Play to car selection, then SelectCar, then
 * Pause, Resume, Menu or Replay. Crash and Win replace the game GUI with the matching result menu.
 * Pausing works through Time.timeScale, which only the Pause branch sets to 0.
 */
using UnityEngine;

public class MyButtomEvents : MonoBehaviour {
	public GameObject selectCar;
	public GameObject buttonPlay;
	public GameObject failedMenu;
	public GameObject WinMenu;
	public GameObject gameGUI;
	public GameObject pauseMenu;
	public GameObject fary;
	public GameObject tutMenu;
	
	void Start()
	{
		// Keeps the screen from dimming during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	public void Crash()
	{
		gameGUI.SetActive(false);
		failedMenu.SetActive(true);
	}

	public void Win()
	{
		gameGUI.SetActive(false);
		WinMenu.SetActive(true);
	}

	public void HideGUI()
	{
		gameGUI.SetActive(false);
	}
	/// <summary>
	/// The name is compared exactly, so an unknown name does nothing.
	/// </summary>
	public void EventCheck(string nameIn, bool isOn)
	{
		// The name checks are separate ifs rather than else-ifs, but a name can match at most one
		// of them.
		if (nameIn == "Light")
		{
			fary.SetActive (isOn);
		}
		if(nameIn == "Low")
		{
			CarUral car = FindObjectOfType(typeof(CarUral)) as CarUral;
			car.Low(isOn);
			AudioGame.PlayClip ("Low");
		}
		if(nameIn == "Diff")
		{
			CarUral car = FindObjectOfType(typeof(CarUral)) as CarUral;
			car.BlockDiff(isOn);
			AudioGame.PlayClip("Diff");
		}

	}

	public void EventDown(string nameIn)
	{
		if(nameIn == "NextCar")
		{
			CarSelect car = FindObjectOfType(typeof(CarSelect)) as CarSelect;
			car.Next();
		}
		if(nameIn == "PrevCar")
		{
			CarSelect car = FindObjectOfType(typeof(CarSelect)) as CarSelect;
			car.Prev();
		}
		if(nameIn == "SelectCar")
		{
			// Starts the chosen car and swaps the selection panel for the game GUI. It then starts
			// the car and the camera; SmoothFollowC does nothing until its StartGame sets its
			// flag.
			CarSelect car = FindObjectOfType(typeof(CarSelect)) as CarSelect;
			car.StartGame();
			selectCar.SetActive(false);
			gameGUI.SetActive(true);
			CarUral carUral = FindObjectOfType(typeof(CarUral)) as CarUral;
			carUral.StartGame();
			SmoothFollowC follow = FindObjectOfType(typeof(SmoothFollowC)) as SmoothFollowC;
			follow.StartGame();

		}
		if(nameIn == "Play")
		{
			selectCar.SetActive(true);
			buttonPlay.SetActive(false);
		}
		if(nameIn == "Cam")
		{
			SmoothFollowC follow = FindObjectOfType(typeof(SmoothFollowC)) as SmoothFollowC;
			follow.CamSelect();
		}
		if(nameIn == "Pause")
		{
			pauseMenu.SetActive(true);
			// A time scale of 0 makes Time.deltaTime 0, so the camera damping and the
			// steering-wheel return stop as well.
			Time.timeScale = 0;
			gameGUI.SetActive(false);
		}
		if(nameIn == "Menu")
		{
			pauseMenu.SetActive(false);
			buttonPlay.SetActive(true);
			Time.timeScale = 1;
			// Restores the time scale, then stops the car and the camera. The camera goes back to
			// the pose it recorded in Start.
			CarUral carUral = FindObjectOfType(typeof(CarUral)) as CarUral;
			carUral.StopGame();
			SmoothFollowC follow = FindObjectOfType(typeof(SmoothFollowC)) as SmoothFollowC;
			follow.StopGame();
		}
		if(nameIn == "Resume")
		{
			Time.timeScale = 1;
			pauseMenu.SetActive(false);
			gameGUI.SetActive(true);
		}
		if(nameIn == "Replay")
		{
			// Hides both the failed menu and the pause menu, so Replay works from either screen.
			// It restarts the car but not the camera.
			failedMenu.SetActive(false);
			gameGUI.SetActive(true);
			pauseMenu.SetActive(false);
			Time.timeScale = 1;
			CarUral carUral = FindObjectOfType(typeof(CarUral)) as CarUral;
			carUral.StartGame();
		}
		if(nameIn == "Gudok")
		{
			AudioGame.PlayClip("horn");
		}
		if(nameIn == "FadeTut")
		{
			Time.timeScale = 1;
			tutMenu.SetActive(false);
			gameGUI.SetActive(true);
		}
    }
}
