/*
 * Runs the in-game HUD: the distance score from the player's z position, coins collected this run,
 * and a counter that starts at the stored high score. It also handles HUD buttons, starts the game
 * from the Start state, pauses, and shows the game-over popup that GameManager schedules.
 */
using UnityEngine;

public class GamePlayGUI : MonoBehaviour {

	public static GamePlayGUI instance;
	internal int score;
	internal int coinsCollected;
	public GameObject gameOverScreenPrefab;
	public GameObject pauseScreenPrefab;
	public TextMesh scoreText, coinText, highscoreText;
	public GameObject tapToStart;
	public GameObject pauseBtn;
	private int highScore;
	private bool getHighScore = false;

	public GameObject[] buttons;

	// Use this for initialization
	void Awake()
	{
		instance = this;
	}

	void Start () {
		// CoinScore is reset here and updated with each coin; GameOverPopupScript reads it as this
		// run's coin count.
		PlayerPrefs.SetInt("CoinScore",0);
		scoreText.text = "0";
		coinText.text = "0";
		highscoreText.text = PlayerPrefs.GetInt("highscore").ToString(); 
		highScore = PlayerPrefs.GetInt("highscore");
	}

	internal void OnCoinCollected()
	{
		coinsCollected ++;



		// The counter falls by one per coin until Update clamps it at zero and sets getHighScore,
		// after which each coin raises it; from a stored 3, four coins show 2, 1, 0, then 1.
		if(!getHighScore){
			highScore--;
		}

		if(getHighScore){
			highScore++;
		}
		coinText.text = coinsCollected.ToString();
		PlayerPrefs.SetInt("CoinScore", coinsCollected);

	}
	// Update is called once per frame
	void Update () {

		// Score is the player's z minus 2, truncated and floored at zero; z 57.8 gives 55.
		score = (int) (PlayerScript.instance.transform.position.z-2);
		score = Mathf.Max(0, score);
		scoreText.text = score.ToString();

		highscoreText.text = highScore.ToString();
		
		if(highScore <= 0){
			getHighScore = true;
			highScore = 0;
		}
	}

	internal void OnGameStart()
	{
		scoreText.gameObject.SetActive(true);
		tapToStart.gameObject.SetActive(false);


	}

	internal void MainMenuButtonClicked()
	{
		Application.LoadLevel("Main Menu");
	}

	internal void RestartButtonClicked()
	{
		print("Restart");
		Application.LoadLevel(Application.loadedLevel);
	}

	internal void ShowGameOverPopup()
	{
      
		PlayerPrefs.SetInt("GameOverAd",1);
		Instantiate(gameOverScreenPrefab,Vector3.zero, Quaternion.identity);
	}

	internal void PauseButtonClick()
	{

       PlayerPrefs.SetInt("GameOverAd", 1);
		Instantiate(pauseScreenPrefab, Vector3.zero, Quaternion.identity);
		GameManager.instance.PauseGame();


	}

	internal void ShopButtonClicked()
	{
		Application.LoadLevel(0);
	}

	internal void rateButtonClicked()
	{
		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.runner");
	}


	void taptoPlay(){


		// Only a tap in the Start state starts the run; once the state has changed, taps do
		// nothing.
		if (Game.gameState == Game.GameState.Start) {

			pauseBtn.SetActive(true);
			for(int i = 0; i < buttons.Length; i ++){
				
				buttons[i].SetActive(false);
			}
			
			GameManager.instance.StartGame ();
		}

	}
}
