using UnityEngine;

/// <summary>
/// The truck: steers and drives its wheel colliders and places its wheel models while in play.
/// </summary>
public class CarUral : MonoBehaviour {
	public WheelCollider[] steerWheels;
	public WheelCollider[] driveWheels;
	public WheelPlayer[] wheels;
	public float maxSteerAngle = 30f;
	public float motorTorque = 100f;
	public float lowRatio = 2f;
	private bool isGame;
	private bool isLow;
	private bool isDiffBlock;
	private RuleControl rule;
	private Transform myTr;
	private Vector3 vPosStart;
	private Vector3 vRotStart;

	void Start()
	{
		myTr = transform;
		vPosStart = myTr.position;
		vRotStart = myTr.eulerAngles;
		rule = FindObjectOfType(typeof(RuleControl)) as RuleControl;
	}

	void Update()
	{
		if(!isGame)return;
		float steerAngle = rule.GetAngle() * maxSteerAngle;
		foreach(WheelCollider wc in steerWheels)
			wc.steerAngle = steerAngle;
		foreach(WheelCollider wc in driveWheels)
			wc.motorTorque = isLow ? motorTorque * lowRatio : motorTorque;
		// After the colliders are set, since UpdateC may take the drive off a wheel through Bucks.
		foreach(WheelPlayer wheel in wheels)
			wheel.UpdateC();
	}

	// Back at the pose it had at Start, in play.
	public void StartGame()
	{
		isGame = true;
		myTr.position = vPosStart;
		myTr.eulerAngles = vRotStart;
	}

	public void StopGame()
	{
		isGame = false;
		foreach(WheelCollider wc in driveWheels)
			wc.motorTorque = 0;
	}

	public void Low(bool isOn)
	{
		isLow = isOn;
	}

	public void BlockDiff(bool isOn)
	{
		isDiffBlock = isOn;
	}

	/// <summary>
	/// For a wheel in the air: an open differential takes its partner's drive for this frame.
	/// </summary>
	public void Bucks(WheelCollider wc)
	{
		if(!isDiffBlock)
			wc.motorTorque = 0;
	}
}
