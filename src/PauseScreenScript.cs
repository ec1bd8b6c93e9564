/*
 * Animates the pause screen in and out with iTween and handles its buttons. Resume sets the state
 * back to Playing, while restart and main menu hand off to GamePlayGUI. Every button destroys the
 * screen after one second, once its 0.8 second slide is done.
 */
using UnityEngine;

public class PauseScreenScript : MonoBehaviour {

	public static PauseScreenScript instance;

	// Use this for initialization
	void Start () {

		instance = this;
		transform.position = new Vector3(-20,0,3);
	}
	

	internal void BringItForward()
	{

		// Sets iTween's shared default easing, which also applies to later tweens elsewhere that
		// do not choose their own.
		iTween.Defaults.easeType = iTween.EaseType.easeOutBack;
		transform.localPosition = new Vector3(6, 0, 2);
		iTween.MoveTo(gameObject,new Vector3(-20,20,2),0.8f);
	}

	internal void SendItBack()
	{
		iTween.Defaults.easeType = iTween.EaseType.easeInBack;
		iTween.MoveTo(gameObject,new Vector3(-14,20,2), 0.8f);
	}


	void ResumeButtonClicked()
	{
		SendItBack();

		GameManager.instance.Invoke("ShowAllPlayingObjects", 0.5f);
		Game.gameState = Game.GameState.Playing;
		DestroyPauseScreen();
	
	}

	void RestartButtonClicked()
	{

		iTween.Defaults.easeType = iTween.EaseType.easeInBack;
		iTween.MoveTo(gameObject,new Vector3(-26,20,2), 0.8f);
		GamePlayGUI.instance.Invoke("RestartButtonClicked", 0);
		DestroyPauseScreen();
	}

	void MainMenuButtonClicked()
	{
		iTween.Defaults.easeType = iTween.EaseType.easeInBack;
		iTween.MoveTo(gameObject,new Vector3(-26,20,2), 0.8f);
		GamePlayGUI.instance.Invoke("MainMenuButtonClicked", 1);
		DestroyPauseScreen();
	}

	void DestroyPauseScreen()
	{
		Destroy(gameObject, 1);
	}
}
