/*
 * Draws a steering-wheel texture with OnGUI and turns it by dragging one touch around its centre.
 * GetAngle gives the angle scaled to the range -1 to 1. When released, the wheel springs back
 * toward zero.
 */
using UnityEngine;

//Поворочная для колесиков
public class RuleControl : MonoBehaviour
{
	
	public Texture2D wheelTexture;
	
	//Max Wheel angle
	public float maximumAngle = 500.0f;
	public float wheelSize = 256.0f;
	
	//Additional wheel center bias
	public Vector2 deltaPivot = Vector2.zero;
	
	public float wheelFreeSpeed = 200.0f;//Speed with which wheel goes to zero angle
	
	public float wheelAngle = 0.0f;//Angle of the wheel (from -maximumAngle to maximumAngle)

	private bool wheelBeingHeld;
	private int touchId = -1;
	private Rect wheelPosition;
	private Vector2 wheelCenter;
	private float lastTouchAngle;
	private Vector2 touchPosition;

    public GameObject rule;
    public GameObject center;
	
	// Use this for initialization
	void Start ()
	{
		wheelBeingHeld = false;
        // On a 1080-pixel-tall screen, wheelSize becomes 432. The rect then starts at x 15, y 633
        // in GUI coordinates, which put the origin at the top left.
        wheelSize = Screen.height / 2.5f;
        wheelPosition = new Rect(15, Screen.height - wheelSize - 15, wheelSize, wheelSize);
		
		// Flips y into touch coordinates, which put the origin at the bottom left. In that
		// example, 1080 - 633 - 216 gives 231.
		wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * 0.5f, Screen.height - wheelPosition.y - wheelPosition.height * 0.5f);
		wheelAngle = 0.0f;
	}	

	//Get current "steering wheel" angle (from 1 to -1)
	public float GetAngle ()
	{
        return wheelAngle / maximumAngle;
	}
	
	//Changing rotation matrix and drawing the "steering wheel" texture every GUI cycle
	void OnGUI(){
		
		Matrix4x4 savedMatrix = GUI.matrix;
		// RotateAroundPivot changes GUI.matrix, so restoring the saved matrix afterwards keeps
		// later GUI drawing unrotated.
		GUIUtility.RotateAroundPivot(wheelAngle, wheelPosition.center + deltaPivot);
		GUI.DrawTexture(wheelPosition, wheelTexture);
		
		GUI.matrix = savedMatrix;
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		if (wheelBeingHeld) {
			foreach(Touch touch in Input.touches){
				if(touch.fingerId == touchId){
					touchPosition = touch.position;
					if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
						wheelBeingHeld = false;
				}
			}
            // Vector2.Angle is unsigned, from 0 to 180, so the touch's side of the centre decides
            // whether the change adds or subtracts.
            float touchAngle = Vector2.Angle(Vector2.up, touchPosition - wheelCenter);
            // Touches within 20 pixels of the centre leave the angle unchanged, yet lastTouchAngle
            // is still updated below.
            if (Vector2.Distance(touchPosition, wheelCenter) > 20)
            {
                    if (touchPosition.x > wheelCenter.x)
                        wheelAngle += touchAngle - lastTouchAngle;
                    else
                        wheelAngle -= touchAngle - lastTouchAngle;
            }
			
			if (wheelAngle > maximumAngle)
				wheelAngle = maximumAngle;
			else if(wheelAngle < -maximumAngle)
				wheelAngle = -maximumAngle;
            lastTouchAngle = touchAngle;
			
		} else {
			foreach(Touch touch in Input.touches){
				if(touch.phase == TouchPhase.Began)
					if(wheelPosition.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y))){
						wheelBeingHeld = true;
						lastTouchAngle = Vector2.Angle(Vector2.up, touch.position - wheelCenter);
						touchId = touch.fingerId;
					
					}
			}

			if(!Mathf.Approximately(0.0f, wheelAngle))
			{
                float step = wheelFreeSpeed * Time.deltaTime;
				// Snaps to zero instead of overshooting. At 200 per second and a deltaTime of
				// 0.02, the step is 4, so an angle of 3 becomes 0.
				if(Mathf.Abs(step) > Mathf.Abs(wheelAngle))
				{
					wheelAngle = 0.0f;
				}
				else{
					if(wheelAngle > 0.0f)
                        wheelAngle -=  step;
					else
                        wheelAngle += step;
				}
			}
		}
	}
}
