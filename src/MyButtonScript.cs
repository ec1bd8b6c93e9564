/*
 * Turns a mouse click on this object into a call to a named method on another script, 0.2 seconds
 * after the optional click sound starts.
 */
using UnityEngine;

public class MyButtonScript : MonoBehaviour {

	public MonoBehaviour scriptToCall;
	public string methodToInvoke;
	public AudioSource soundOnClick;

	// Use this for initialization
	void Start () {
	
	}



	void OnMouseDown()
	{
		if(scriptToCall == null)
			return;

		if(soundOnClick != null)
			soundOnClick.Play();


		scriptToCall.Invoke(methodToInvoke, 0.2f);
	}
}
