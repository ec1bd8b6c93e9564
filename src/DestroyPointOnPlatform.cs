/*
 * Every second, once this point is behind the main camera, asks PlatformManager to move the parent
 * platform ahead.
 */
using UnityEngine;

public class DestroyPointOnPlatform : MonoBehaviour {



	// Use this for initialization
	void Start () {

		InvokeRepeating("CheckForCameraPosition", 1,1);
	}


	void CheckForCameraPosition()
	{

		if(transform.position.z < Camera.main.transform.position.z)
		{
			PlatformManager.instance.RePosition(transform.parent);
			
		}
	}
}
