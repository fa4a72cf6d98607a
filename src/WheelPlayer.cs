/*
 * Places a visual wheel on its WheelCollider. It raycasts down the collider's up axis to find the
 * ground; without a hit, it drops the wheel to full suspension extension. It then applies the
 * steer angle and the accumulated spin. It acts only when UpdateC is called from outside.
 */
using UnityEngine;

public class WheelPlayer : MonoBehaviour {
	public WheelCollider wCol;
	public WheelCollider wColDiffOff;
	private Transform trCollider;
	private Transform myTr;
	private CarUral car;
	public float RotationValue;


	void Start()
	{
		trCollider = wCol.transform;
		myTr = transform;
		car = FindObjectOfType(typeof(CarUral)) as CarUral;
	}

	public void UpdateC()
	{
		RaycastHit hit;
		Vector3 ColliderCenter = trCollider.TransformPoint( wCol.center );
		if ( Physics.Raycast ( ColliderCenter,-trCollider.up, out hit, wCol.suspensionDistance + wCol.radius ) ) {
			// Sets the wheel centre one radius above the contact point.
			myTr.position = hit.point + trCollider.up * wCol.radius;
		}
		else{
			myTr.position = ColliderCenter - trCollider.up * wCol.suspensionDistance;
					// While the wheel is off the ground, passes wColDiffOff to the car's Bucks if
					// it is assigned.
					if(wColDiffOff)
						car.Bucks(wColDiffOff);
		}
		myTr.rotation = trCollider.rotation * Quaternion.Euler( RotationValue, wCol.steerAngle, 0 );
		// rpm × 6 turns revolutions per minute into degrees per second (360 / 60), so 100 rpm
		// gives 600 degrees per second.
		RotationValue += wCol.rpm * 6 * Time.deltaTime;
	}
	

}
