using UnityEngine;

/// <summary>
/// The menu's character shop: shows one character at a time, with Buy or Select.
/// </summary>
public class MyPlayerSelection : MonoBehaviour {

	public static int PlayerIndex = 1;
	public GameObject[] players;
	public BuyPopUp buyPopUp;

	void Start () {
		ShowPlayer(1);
	}

	void NextButtonClicked()
	{
		ShowPlayer(PlayerIndex % players.Length + 1);
	}

	void PreviousButtonClicked()
	{
		ShowPlayer((PlayerIndex + players.Length - 2) % players.Length + 1);
	}

	void BuyButtonClicked()
	{
		buyPopUp.buypop.SetActive(true);
	}

	void ShowPlayer(int index)
	{
		PlayerIndex = index;
		for(int i = 0; i < players.Length; i ++)
			players[i].SetActive(i == index - 1);

		bool isPurchased = PlayerPrefs.GetInt("isPlayer" + index + "Purchased") == 1;
		buyPopUp.buyButton.SetActive(!isPurchased);
		buyPopUp.SelectBtn.SetActive(isPurchased);
	}
}
