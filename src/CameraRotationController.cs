using UnityEngine;

//controls the rotation of the camera
public class CameraRotationController : MonoBehaviour
{	
	private Vector3 firstpoint; 
	private Vector3 secondpoint; 
	private float xAngle = 0.0f; 
	private float yAngle = 0.0f; 
	private float xAngTemp = 0.0f; 
	private float yAngTemp = 0.0f; 
	private bool rotate;

	private EasyMobileJoystick joyStick;
	
	void Start()
	{
		xAngle = 0.0f; 
		yAngle = 0.0f; 
		
		// joyStick is looked up only in scene 2; elsewhere the turn does not wait on it.
		if(Application.loadedLevel == 2)
		{
			joyStick = GameObject.FindWithTag("Joystick").GetComponent<EasyMobileJoystick>();
		}
	}
	
	void Update()
	{	
		//create limit for upper and lower of camera rotation

		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began) 
			{ 
				firstpoint = Input.GetTouch(0).position;
				xAngTemp = xAngle; 
				// The starting pitch is clamped so that a drag from beyond the limits responds
				// immediately.
				yAngTemp = Mathf.Clamp(yAngle, -6.5f, 90f);

			
				// A drag must start in the middle half of the screen width and above the bottom
				// quarter. For example, on a 1080-wide screen, x must lie between 270 and 810
				// (integer division). No rotation starts while a Tutorial exists.
				if(firstpoint.x > Screen.width / 2 / 2 && firstpoint.x < Screen.width / 2 + Screen.width / 2 / 2 )
				{
					if(firstpoint.y > Screen.height / 4 && GameObject.FindGameObjectWithTag("Tutorial") == null)
					{

						rotate= true;
					}
					else
					{
						rotate = false;
					}
				}
				else
				{
					rotate = false;
				}
			} 
			
			if(Input.GetTouch(0).phase == TouchPhase.Moved) 
			{ 
				
				secondpoint = Input.GetTouch(0).position;
				// A full screen-width drag turns 180° of yaw and a full-height drag turns 90° of
				// pitch. Dragging up lowers the pitch.
				xAngle = xAngTemp + (secondpoint.x - firstpoint.x) * 180.0f / Screen.width; 
				yAngle = yAngTemp - (secondpoint.y - firstpoint.y) * 90.0f / Screen.height; 
			
			
				// The angle is applied only while the joystick's y, if any, is within ±0.1 and the finger
				// stays in the zone. The angles keep accumulating anyway, so the next applied move
				// can jump.
				if(rotate && (joyStick == null || joyStick.position.y < 0.1f && joyStick.position.y > -0.1f) && secondpoint.x < Screen.width / 2 + Screen.width / 2 / 2 && secondpoint.x > Screen.width / 2 / 2 && secondpoint.y > Screen.height / 4)
				{
					transform.eulerAngles = new Vector3(Mathf.Clamp(yAngle, -6.5f, 90f), xAngle, 0f); 
				}
			} 

		}
		
	}
}
