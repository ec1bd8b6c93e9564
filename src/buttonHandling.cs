using UnityEngine;

public class buttonHandling : MonoBehaviour {
    
    public GameObject loading;

    public buttonHandling()
    {
        
    }

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Shows the loading object first, then loads the scene at build index 2.
    /// </summary>
    public void playButtonClick()
    {
        loading.SetActive(true);
        Application.LoadLevel(2);
    }
}
