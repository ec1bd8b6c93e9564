/*
 * Every second, deactivates the parent once it falls behind the main camera, leaving it inactive
 * for reuse.
 */
using UnityEngine;

public class DestroyObstacle : MonoBehaviour {


	void OnEnable()
	{
		InvokeRepeating("CheckForCameraPosition", 1,1);
	}


	void CheckForCameraPosition()
	{

		if(transform.position.z < Camera.main.transform.position.z)
		{
			transform.parent.gameObject.SetActive(false);

		}
	}


}
