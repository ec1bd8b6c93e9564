/*
 * Shows the end-of-run results. It moves itself to its display position, shows the distance score
 * and this run's coin count, and keeps the larger of that coin count and the stored "highscore"
 * value. Restart reloads the current scene and main menu loads scene 0.
 */
using UnityEngine;

public class GameOverPopupScript : MonoBehaviour {

	public static GameOverPopupScript instance;
	private Vector3 displayPosition;
	public TextMesh scoreText;
	public TextMesh CoinScore;
	public TextMesh highScore;

	private int coinsThisRun;
	private int savedHighScore;


	// Use this for initialization

	void Awake(){

		instance = this;
	}
	void Start () {

		displayPosition = new Vector3(-50, 0, 0);
		transform.position = displayPosition;
	
		Debug.Log ("highscore "+PlayerPrefs.GetInt("highscore"));


		scoreText.text = GamePlayGUI.instance.score.ToString();

		CoinScore.text = PlayerPrefs.GetInt("CoinScore").ToString();

		coinsThisRun = PlayerPrefs.GetInt("CoinScore");
		savedHighScore = PlayerPrefs.GetInt("highscore");

		// For example, 12 coins against a stored 8 writes 12 back as the new value.
		if(coinsThisRun > savedHighScore){

			PlayerPrefs.SetInt("highscore",coinsThisRun);
			highScore.text = coinsThisRun.ToString();
		}

		else{


		highScore.text = PlayerPrefs.GetInt("highscore").ToString();

		}
	}

	void RestartButtonClicked()
	{
		Application.LoadLevel(Application.loadedLevel);
	}

	void MainMenuButtonClicked()
	{
		Application.LoadLevel(0);
	}


	

}
