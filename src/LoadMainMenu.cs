using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

public class LoadMainMenu : MonoBehaviour {

    public GameObject gp;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(Wait(2f));
    }
	
	void OnEnable () {
        
	}
    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Waits on the coroutine timer, so the main menu loads two seconds after this object starts.
    /// </summary>
    IEnumerator Wait(float waitTime)
    {
        // WaitForSeconds follows Time.timeScale, so a paused game (scale 0) never reaches the
        // scene load.
        yield return new WaitForSeconds(waitTime);
        Application.LoadLevel("MainMenu");
    }
}
