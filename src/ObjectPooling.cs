/*
 * Reuses instances of one prefab. GetObject returns the first inactive object in the list, or
 * creates, parents and records a new one. Returned objects are not marked as taken, so callers
 * activate them at once, and deactivating them makes them available again.
 */
using UnityEngine;
using System.Collections;

public class ObjectPooling : MonoBehaviour {
	
	public GameObject objectToPool;
	internal ArrayList objectArrayList ;

	void Awake()
	{
		objectArrayList = new ArrayList();
	}

	internal GameObject GetObject()
	{
        GameObject tempObject = null;
		
		for(int i = 0; i < objectArrayList.Count; i ++)
		{
			if(((GameObject)objectArrayList[i]).activeSelf == false)
			{
				tempObject = (GameObject)objectArrayList[i];
				break;
			}
		}
		
		if(tempObject != null)return tempObject;
		
		
		tempObject = (GameObject)Instantiate(objectToPool,Vector3.zero,Quaternion.identity);
		
		tempObject.transform.parent = transform;
		
		objectArrayList.Add(tempObject);
		
		return tempObject;
	}
}
