/*
 * Reacts to the player's trigger contacts by the other collider's tag. Side walls send the player
 * back to the previous lane, and obstacles end the game unless the jetpack is on. Power pickups
 * enable their power and are destroyed, and coins are counted and deactivated.
 */
using UnityEngine;

public class PlayerCollisionDetector : MonoBehaviour {

	public ParticleEmitter coinPfx;
	
	
	
	
	
	void OnTriggerEnter(Collider other)
	{
		switch(other.tag)
		{
			case "Side Collider":
				PlayerScript.instance.currentLane = PlayerScript.instance.previousLane;
			break;

			case "SmallBarigade":

			if(!PlayerPowerManager.instance.isJetpackEnabled)
			{
				GameManager.instance.GameIsOver();

				for(int i = 0; i < PlayerScript.instance.playerFBX.Length; i ++){
					PlayerScript.instance.playerFBX[i].GetComponent<Animator>().Play("DeathOne");
				}
			}
				break;

			case "LargeBarigade":
			// A large barricade is survived while rolling; small barricades and trains are not.
			if(!PlayerPowerManager.instance.isJetpackEnabled && !PlayerScript.instance.isRolling)
			{
				GameManager.instance.GameIsOver();

				for(int i = 0; i < PlayerScript.instance.playerFBX.Length; i ++){
					PlayerScript.instance.playerFBX[i].GetComponent<Animator>().Play("DeathTwo");
				}
			}
			break;
			
			case "Train":
			if(!PlayerPowerManager.instance.isJetpackEnabled)
			{
				
				GameManager.instance.GameIsOver();

				for(int i = 0; i < PlayerScript.instance.playerFBX.Length; i ++){
					PlayerScript.instance.playerFBX[i].GetComponent<Animator>().Play("DeathTwo");
				}
			}
				break;
			
			case "MagnetPower":
				PlayerPowerManager.instance.EnableMagnet();
				Destroy(other.gameObject);
			break;

			case "JatPackPower":
				PlayerPowerManager.instance.EnableJetPack();
				Destroy(other.gameObject);
			break;
		
			case "Coin":

			GamePlayGUI.instance.OnCoinCollected();
			SoundFxManager.instance.coinCollectSound.Play();
			coinPfx.emit = true;
			// Emission is switched off again 0.005 s later, giving a brief burst for each coin.
			Invoke("StopCoinPfxEmition", 0.005f);
			// Deactivating the coin rather than destroying it leaves it free for the coin pool to
			// hand out again.
			other.gameObject.SetActive(false);
			break;
		}
	}


	void StopCoinPfxEmition()
	{
		coinPfx.emit = false;
	}
	
	
}
