/*
 * Keeps the music and coin sounds and starts the music on Start.
 */
using UnityEngine;

public class SoundFxManager : MonoBehaviour {

	public static SoundFxManager instance;
	public AudioSource gameMusic;
	public AudioSource coinCollectSound;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		gameMusic.Play();
	}
}
