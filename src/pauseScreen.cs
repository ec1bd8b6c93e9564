/*
 * Pause menu that moves itself to a fixed spot, publishes itself through a static instance and
 * handles the resume, restart and main menu buttons. Restart and main menu set Time.timeScale back
 * to 1 before loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class pauseScreen : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so the pause screen that wakes last overwrites it.
    /// </summary>
    public static pauseScreen instance = null;

    Vector3 displayPosition;


    // Use this for initialization

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        displayPosition = new Vector3(-50, 0, 0);
        this.transform.position = displayPosition;

    }

    void Update()
    {

    }

    void ResumeButton()
    {
        GameManager.instance.ResumeGame();
        // Removes the whole pause screen object once the game has resumed.
        Destroy(this.gameObject);
    }

    void RestartButton()
    {
        Debug.Log("restart.....");
        Time.timeScale = 1f;
        Application.LoadLevel(Application.loadedLevel);
    }

    void MainMenuButtonClicked()
    {
        Time.timeScale = 1f;
        Application.LoadLevel("Main Menu");
    }


}
