/*
 * Spins a coin. Once the player's coin collector touches it while the magnet power is on, it moves
 * toward the player each frame while visible. The pull flag clears on disable, so a reused pooled
 * coin starts unpulled.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour {
	public GameObject coinRenderer;
	private bool moveCoinTowardsPlayer;

	public float speed = 50;



	// Use this for initialization
	void Start () {
		moveCoinTowardsPlayer = false;
	
	

	}
	
	// Update is called once per frame
	void Update () {

		transform.Rotate(Vector3.up * Time.deltaTime * 120);


		if(!moveCoinTowardsPlayer || !coinRenderer.GetComponent<Renderer>().isVisible)
			return;

		transform.position 
		        = Vector3.MoveTowards(transform.position, 
		                              PlayerScript.instance.transform.position, 
		                              speed*Time.deltaTime);
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("CoinCollector") && PlayerPowerManager.instance.isMagnetEnabled)
			moveCoinTowardsPlayer = true;

	}

	void OnDisable()
	{
		moveCoinTowardsPlayer = false;
	}
}
