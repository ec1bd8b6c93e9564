/*
 * Every second, once behind the main camera, clears PowerUpGenerator's on-screen flag and destroys
 * the parent power-up object.
 */
using UnityEngine;

public class DestroyPowerUp : MonoBehaviour {

	// Use this for initialization
	void Start () {
	

		InvokeRepeating("CheckForCameraPosition", 1,1);
	}


	void CheckForCameraPosition()
	{
		
		if(transform.position.z < Camera.main.transform.position.z)
		{
			PowerUpGenerator.instance.isPowerOnScreen = false;
			Destroy(transform.parent.gameObject);
		}
	}
}
