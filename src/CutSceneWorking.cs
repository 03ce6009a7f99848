/*
 * Plays a timed cutscene from Start: Clown shows first, Police replaces Clown after 3 seconds,
 * ClownAndPolice replaces Police after 3 more. After another 3 seconds the gameplay canvas,
 * camera, controller and UI are enabled and both cutscene objects are disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CutSceneWorking : MonoBehaviour
{
    public GameObject Clown, Police, ClownAndPolice, GpCanvas, Controller, CameraC, CutScene, FadeImage, Ui, CutsceneCanvas;
    
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(WaitTime());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    IEnumerator WaitTime()
    {
       
        CutScene.SetActive(true);
        yield return new WaitForSeconds(0.0f);
        Clown.SetActive(true);
        FadeImage.SetActive(true);
        yield return new WaitForSeconds(3.0f);
        FadeImage.SetActive(true);
        Police.SetActive(true);
        Clown.SetActive(false);
        yield return new WaitForSeconds(3.0f);
        ClownAndPolice.SetActive(true);
        Police.SetActive(false);
        FadeImage.SetActive(true);
        yield return new WaitForSeconds(3.0f);
        FadeImage.SetActive(true);
        // Gameplay objects come on only after 0 + 3 + 3 + 3 = 9 seconds of scaled time from Start.
        GpCanvas.SetActive(true);
        CameraC.SetActive(true);
        Controller.SetActive(true);
        CutScene.SetActive(false);
        Ui.SetActive(true);
        CutsceneCanvas.SetActive(false);
    }
}
