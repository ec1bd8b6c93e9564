using UnityEngine;

public class PowerUpGenerator : MonoBehaviour {

	public static PowerUpGenerator instance;
	public GameObject[] powerUps;
	internal bool isPowerOnScreen;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Places a random power-up at pos in a random lane, unless one is still on the track.
	/// </summary>
	internal void GenerateRandomPower(Vector3 pos)
	{
		if(isPowerOnScreen)
			return;

		pos.x = GameManager.instance.lanePositions[Random.Range(0, GameManager.instance.lanePositions.Length)];
		Instantiate(powerUps[Random.Range(0, powerUps.Length)], pos, Quaternion.identity);
		isPowerOnScreen = true;
	}
}
