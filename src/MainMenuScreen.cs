/*
 * Handles the main menu buttons. Play loads scene 1 and two buttons open store pages. Exit shows a
 * confirmation dialog whose yes quits the application and whose no hides it again.
 */
using UnityEngine;

public class MainMenuScreen : MonoBehaviour {

	// Use this for initialization

	public GameObject exitDia;
	void Start () {

	}

	void PlayButtonClicked()
	{
		Application.LoadLevel(1);
	}

	void MoreButtonClicked()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
	}

	void RateButtonClicked()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.runner");
	}

	void ExitButtonClicked()
	{
		PlayerPrefs.SetInt("Pause" , 1);
		exitDia.SetActive (true);
	}


	void noButtonClicked()
	{
		exitDia.SetActive (false);
	}

	void yesButtonCLicked()
	{
		Application.Quit();
	}

}
