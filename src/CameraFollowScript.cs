/*
 * Keeps the camera behind the target at the z offset and height it had in Awake, easing sideways
 * toward the target's x and easing its base height toward a goal height. The goal is the target's
 * y while grounded, while the jetpack is on, or just after it turns off; otherwise it is
 * PlayerScript's baseHeight.
 */
using UnityEngine;

public class CameraFollowScript : MonoBehaviour {
	public Transform target;

	private float distance;
	private float height;

	private float currentHeight;
	private float currentXPos;
	private float currentBaseHeight;

	public float baseHeight;

	[AddComponentMenu("Camera-Control/Smooth Follow")]


	public float horizontalSpeed = 2.0f;
	
	void Awake() 
	{
		height = transform.position.y;
		distance = transform.position.z - target.position.z;

		currentHeight = height;
	}
	
	
	void LateUpdate ()
	{
		
		if (!target)
			return;


		currentXPos = Mathf.Lerp(currentXPos, 
		                         target.position.x, 
		                         horizontalSpeed * Time.deltaTime);

		baseHeight = PlayerScript.instance.baseHeight;

		if( PlayerScript.instance.controller.isGrounded || 
		   PlayerPowerManager.instance.isJetpackEnabled)
		{
			baseHeight = target.transform.position.y;
		}



		if(PlayerPowerManager.instance.isJetPackJustTurnedOff)
		{
			baseHeight = target.transform.position.y;
		}

		// Base height moves at most 50 units per second, so following a 10 unit rise takes 0.2 s.
		currentBaseHeight = Mathf.MoveTowards(currentBaseHeight,baseHeight, 
		                                      50*Time.deltaTime);




		transform.position = 
			new Vector3(currentXPos, 
			            currentHeight + currentBaseHeight, 
			            target.position.z + distance);
	}
}
