// Stand-in for the joystick asset: pause and position, which the host sets as the player's thumb.
using UnityEngine;

public class EasyMobileJoystick : MonoBehaviour
{
	public bool pause;
	public Vector3 position;
}
