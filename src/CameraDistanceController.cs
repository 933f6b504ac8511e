/*
 * Moves the shared Constants.cameraDistance by one unit per second: up toward 13.5 while the
 * Animator's IsLocomotion is true, down toward 12.5 otherwise.
 */
using UnityEngine;

public class CameraDistanceController : MonoBehaviour
{
	private Animator playerAnim;

	// Use this for initialization
	void Start () 
	{
		playerAnim = GetComponent<Animator>();
		Constants.cameraDistance = 13.5f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(playerAnim.GetBool("IsLocomotion")) 
		{
			if(Constants.cameraDistance < 13.5f)
			{
				Constants.cameraDistance += Time.deltaTime;
			}

		} 
		else 
		{
			if(Constants.cameraDistance > 12.5f)
			{
				Constants.cameraDistance -= Time.deltaTime;
			}
		}
	}
}
