using UnityEngine;

public class BuyPopUp : MonoBehaviour {

	public GameObject buyButton;
	public GameObject SelectBtn;
	public GameObject buypop;

	public int player1Prise;

	public int player2Prise;

	public int Player3Prise;

	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	

	}


	/// <summary>
	/// Handles the buy dialog's "Yes" and "No" buttons; any other name does nothing.
	/// </summary>
	public void OnButtonCLick(string buttonName)
	{
		switch (buttonName)
		{

			case "Yes":
			// The unlock flag key is built from the selected index, e.g. index 2 gives
			// "isPlayer2Purchased".
			PlayerPrefs.SetInt ("isPlayer" + MyPlayerSelection.PlayerIndex + "Purchased", 1);

			if(MyPlayerSelection.PlayerIndex == 1){
			// The price is taken out of the saved "highscore" value, which doubles as the
			// spendable points total.
			PlayerPrefs.SetInt("highscore", PlayerPrefs.GetInt("highscore") - 
			             player1Prise);

				}
			if(MyPlayerSelection.PlayerIndex == 2){
			PlayerPrefs.SetInt("highscore", PlayerPrefs.GetInt("highscore") - 
			                   player2Prise);
				}

			if(MyPlayerSelection.PlayerIndex == 3){
				PlayerPrefs.SetInt("highscore", PlayerPrefs.GetInt("highscore") - 
				                   Player3Prise);
			}
			// After a purchase the select button replaces the buy button, then the dialog closes.
			SelectBtn.SetActive(true);
			buyButton.SetActive(false);
			buypop.gameObject.SetActive(false);
			break;

			case "No":
			buypop.gameObject.SetActive(false);
			break;

		}
	}



}
