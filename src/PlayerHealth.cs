/*
 * Drains health by 5 every second, starting from the slider's value. The new value is copied to
 * the slider on the next frame. At zero it shows the game-over cutscene and, after 3 seconds,
 * reports the level as failed. TakeDamage runs through InvokeRepeating and sets damaged so that
 * Update refreshes the slider.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PlayerHealth : MonoBehaviour {
    public static PlayerHealth _Instance;
    public int startingHealth;
    public bool damaged;
    public Slider healthSlider;
    public GameObject GameOverCutScene;
    public GameObject ThirdPerson;
    public GameObject GameOverCutSceneCanvas;
    /// <summary>
    /// Finds the scene instance on first use and caches it.
    /// </summary>
    public static PlayerHealth Instance
    {
        get
        {
            if (!_Instance)
            {
                _Instance = FindObjectOfType<PlayerHealth>();
                
            }
            return _Instance;
        }
    }


    // Use this for initialization
    void Start () {
        damaged = false;
        startingHealth = (int)healthSlider.value;
        InvokeRepeating("TakeDamage", 1f, 1f);
	}
	
	// Update is called once per frame
	void Update () {
        
        if(damaged)
        {
            healthSlider.value = startingHealth;
            damaged = false;
        }
	}

    public void TakeDamage()
    {
        damaged = true;
        startingHealth -= 5;
        // Only an exact 0 calls GameOver; a slider start of 100 reaches 0 on the 20th call.
        if(startingHealth == 0)
        {
            GameOver();
        }
    }
    void GameOver()
    {
        healthSlider.value = startingHealth;
        if(healthSlider.value == 0)
        {
            PointsPopUp.Instance.Busted();
            GameOverCutScene.SetActive(true);
            GameOverCutSceneCanvas.SetActive(true);
            ThirdPerson.SetActive(false);
            StartCoroutine(WaitTime(3f));
        }
    }
    IEnumerator WaitTime(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        GamePlayGenericUIScript.Instance.LevelFailFunctionWithDelayCustom(0f);
    }
}
