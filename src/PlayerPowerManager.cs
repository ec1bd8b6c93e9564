/*
 * Times the magnet and jetpack powers: each Enable call sets a flag and schedules its Disable
 * after GameManager's powerDuration, which clears the flag. Once the jetpack ends,
 * isJetPackJustTurnedOff stays true until the player's controller is grounded.
 */
using UnityEngine;

public class PlayerPowerManager : MonoBehaviour {

	public static PlayerPowerManager instance;
	internal bool isMagnetEnabled;
	internal bool isJetpackEnabled;
	internal bool isJetPackJustTurnedOff;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		// The camera follows the fall after the jetpack until the player is down again.
		if(isJetPackJustTurnedOff && PlayerScript.instance.controller.isGrounded)
			isJetPackJustTurnedOff = false;
	}

	internal void EnableMagnet()
	{
		isMagnetEnabled = true;
		// Cancelling first lets a new pickup restart the full duration.
		CancelInvoke("DisableMagnet");
		Invoke("DisableMagnet", GameManager.instance.powerDuration);
	}

	internal void EnableJetPack()
	{
		isJetpackEnabled = true;
		CancelInvoke("DisableJetPack");
		Invoke("DisableJetPack", GameManager.instance.powerDuration);
	}

	void DisableMagnet()
	{
		isMagnetEnabled = false;
		PlayerAnimationController.instance.OnMagnetDisable();
	}

	void DisableJetPack()
	{
		isJetpackEnabled = false;
		isJetPackJustTurnedOff = true;
	}
}
