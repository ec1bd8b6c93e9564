/*
 * Waits two seconds, then shows a slider that fills over time and loads the next scene by build
 * index once it is nearly full.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class loading : MonoBehaviour
{

    public Slider bar;
    public GameObject sliderObject;

    private bool Sappear = false;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(sliderAppear());
    }

    // Update is called once per frame
    void Update()
    {
        if (Sappear)
        {
            // Adds 0.125 per second, so filling from 0 to 0.99 takes about eight seconds.
            bar.value += (5f * Time.deltaTime / 40f);
        }

        // Checked every frame, even before the slider is shown.
        if (bar.value >= 0.99f)
        {
            Application.LoadLevel(Application.loadedLevel + 1);
        }
    }

    public IEnumerator sliderAppear()
    {
        yield return new WaitForSeconds(2.0f);
        Sappear = true;
        sliderObject.SetActive(true);
    }

}
