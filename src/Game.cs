using UnityEngine;

/// <summary>
/// The state of the run and the best score, which lasts between sessions.
/// </summary>
public static class Game
{
	public enum GameState { Start, Playing, Pause, GameOver }

	public static GameState gameState;
	public static int bestScore = PlayerPrefs.GetInt("bestScore");

	public static void SaveGameSettings()
	{
		PlayerPrefs.SetInt("bestScore", bestScore);
		PlayerPrefs.Save();
	}
}
