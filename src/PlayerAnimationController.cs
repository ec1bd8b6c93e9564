/*
 * Plays the Run state on this object's Animator only while the game is Playing; PlayRunAnimation
 * first clears the player's rolling flag, even outside Playing.
 */
using UnityEngine;

public class PlayerAnimationController : MonoBehaviour {

	public static PlayerAnimationController instance;

	void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void Start () {

	}


	public void PlayRunAnimation()
	{
		PlayerScript.instance.isRolling = false;
		if(Game.gameState != Game.GameState.Playing)
			return;

		if(PlayerPowerManager.instance.isMagnetEnabled){
			GetComponent<Animator>().Play("Run");

		}
		else{
			GetComponent<Animator>().Play("Run");
		}
	}

	internal void OnMagnetDisable()
	{
		if(Game.gameState != Game.GameState.Playing)
			return;

		GetComponent<Animator>().Play("Run");
	}



}
