using UnityEngine;

/// <summary>
/// Shows one of the cars to choose from at a time; StartGame puts the chosen one into play.
/// </summary>
public class CarSelect : MonoBehaviour {
	public GameObject[] cars;
	private int index;

	void Start()
	{
		Show();
	}

	public void Next()
	{
		index++;
		if(index >= cars.Length)index = 0;
		Show();
	}

	public void Prev()
	{
		index--;
		if(index < 0)index = cars.Length - 1;
		Show();
	}

	public void StartGame()
	{
		Show();
	}

	/// <summary>
	/// Only the chosen car is active.
	/// </summary>
	void Show()
	{
		for(int i = 0; i < cars.Length; i++)
			cars[i].SetActive(i == index);
	}
}
