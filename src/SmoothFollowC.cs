/*
 * Acts as a chase camera once StartGame is called. Each frame it sits distance behind the target
 * along the target's yaw, eases its height and yaw toward the target, and looks at it. StopGame
 * restores the pose saved in Start, and CamSelect cycles through four presets.
 */
using UnityEngine;

public class SmoothFollowC : MonoBehaviour {
	public Transform target;
	public float distance = 1f;
	public float height = 0.5f;
	public float heightDamping = 100f;
	public float rotationDamping = 100f;
	public Transform target1;
	public Transform target2;
	public Transform target3;
	public Transform target4;
	private bool isGame;
	private Transform myTr;
	private Vector3 vPosStart;
	private Vector3 vRotStart;
	private int indexCam;

	void Start()
	{
		myTr = transform;
		vPosStart = myTr.position;
		vRotStart = myTr.eulerAngles;
	}

	public void StartGame()
	{
		isGame = true;
	}

	public void StopGame()
	{
		isGame = false;
		myTr.position = vPosStart;
		myTr.eulerAngles = vRotStart;
	}

	// Update is called once per frame
	void Update () {

		// Before StartGame, or after StopGame, the camera stays where it is.
		if(!isGame)return;
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		float currentRotationAngle = myTr.eulerAngles.y;
		float currentHeight = myTr.position.y;
		// Both Lerp and LerpAngle clamp t to 1. With a damping of 100 and a deltaTime of 0.02, t
		// is 2, so the camera snaps fully to the target each frame.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

        myTr.position = target.position;
		// Only the yaw is used here, so the target's pitch and roll do not move the camera.
		myTr.position -= currentRotation * Vector3.forward * distance;
		
		// The damped height replaces the y that came from the offset.
		myTr.position = new Vector3(myTr.position.x, currentHeight, myTr.position.z);
		
		myTr.LookAt (target);
		
	}



	public void CamSelect()
	{
		// indexCam starts at 0, so the first call selects preset 1 with target2. After 3 it wraps
		// back to 0.
		indexCam++;
		if(indexCam > 3)indexCam = 0;

        if (indexCam == 0)
		{
			distance = 10f;
			height = 6f;
			target = target1;
			heightDamping = 100f;
			rotationDamping = 100f;
		}
		
		if(indexCam == 1)
		{
			distance = 0.01f;
			height = 0f;
			target = target2;
			heightDamping = 100f;
			rotationDamping = 100f;
		}
		
		if(indexCam == 2)
		{
			distance = 1f;
			height = 0.5f;
			target = target3;
			heightDamping = 100f;
			rotationDamping = 100f;
		}

		if(indexCam == 3)
		{
			distance = 1f;
			height = 0.5f;
			target = target4;
			heightDamping = 100f;
			rotationDamping = 100f;
		}
	}
}
