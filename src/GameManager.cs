/*
 * Holds shared tuning values and moves the global Game.gameState between Start, Playing, Pause and
 * GameOver. Each transition method returns early when the state already matches, so repeated
 * calls, such as several crashes in a row, take effect once. Pausing and resuming toggle the
 * player animators and the CoinScript of every active object tagged Coin.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public static GameManager instance;

	//Important keep same value In All Block Currently
	public Vector4 platformCurveAmount;

	public int powerDuration = 7;
	public float jumpHeight = 40;
	public float gravity = 120;
	public float jetPackHeight = 30;

	public float playerStartSpeed = 50f;
	public float speedBoostDueToJetPack = 2f;
	public float playerLeftRightSpeed = 30;

	public float gapBetweenCoins = 6;
	public float[] lanePositions ;
	public int numberOfUpperCoins = 0;
	public GameObject[] stars;

	void Awake()
	{
		instance = this;
	}


	// Use this for initialization
	void Start () {

		Game.gameState = Game.GameState.Start;
	}
	
	internal void StartGame()
	{
		if(Game.gameState == Game.GameState.Playing)
			return;

		Game.gameState = Game.GameState.Playing;
	
		GamePlayGUI.instance.OnGameStart();


	
		for(int i = 0; i < PlayerScript.instance.playerFBX.Length; i ++)
		{
			PlayerScript.instance.playerFBX[i].GetComponent<Animator>().Play("Run");
		}

	}

	internal void GameIsOver()
	{
		if(Game.gameState == Game.GameState.GameOver)
			return;

		SoundFxManager.instance.gameMusic.Stop();
		Game.gameState = Game.GameState.GameOver;

		// The stored best becomes the larger of this run's distance score and the old best before
		// settings are saved.
		Game.bestScore = Mathf.Max(GamePlayGUI.instance.score, Game.bestScore);
		Game.SaveGameSettings();

		// The popup is shown one second later through a name-based Invoke, leaving time for the
		// death animation started by the collision code.
		GamePlayGUI.instance.Invoke("ShowGameOverPopup",1);

	}

	internal void PauseGame()
	{
		if( Game.gameState == Game.GameState.Pause)
			return;

		SoundFxManager.instance.gameMusic.Stop();
		Game.gameState = Game.GameState.Pause;

		for(int i = 0; i < PlayerScript.instance.playerFBX.Length; i ++){
		PlayerScript.instance.playerFBX[i].GetComponent<Animator>().enabled = false; 
		}
		// Only active coins are found, so pooled inactive coins keep their CoinScript enabled;
		// disabling the script stops the spin and the magnet pull.
		stars = GameObject.FindGameObjectsWithTag("Coin");

		for(int i = 0; i < stars.Length; i ++){
			stars[i].GetComponent<CoinScript>().enabled = false;
		}
	}

	internal void ResumeGame()
	{
		if( Game.gameState == Game.GameState.Playing)
			return;

		Game.gameState = Game.GameState.Playing;
	

		for(int i = 0; i < PlayerScript.instance.playerFBX.Length; i ++){
		PlayerScript.instance.playerFBX[i].GetComponent<Animator>().enabled = true; 
		}
		stars = GameObject.FindGameObjectsWithTag("Coin");

		for(int i = 0; i < stars.Length; i ++){
			stars[i].GetComponent<CoinScript>().enabled = true;
		}
	}

}
