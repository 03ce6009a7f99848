/*
 * Reads saved unlock progress, seeding it from UnlockedLevel only when the key is absent, and
 * hides the lock overlay of each unlocked level; LevelImagsOn then shows one preview image and
 * records the chosen level in ConstantClass.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.EventSystems;

public class MissionSelection : MonoBehaviour
{
    
    public GameObject[] Images;
    public int UnlockedLevel;
    public GameObject Level;
    int currentUnlockLevel;

    void Awake()
    {
    }
	// Use this for initialization
	void Start () {

        SelectionAd();
        
	    if (!PlayerPrefs.HasKey(ConstantClass.Level_Last_Unlock))
	    {
	        PlayerPrefs.SetInt(ConstantClass.Level_Last_Unlock, UnlockedLevel);
	    }
	    currentUnlockLevel = PlayerPrefs.GetInt(ConstantClass.Level_Last_Unlock);
            // Each child of Level must have its lock overlay as its first child; a saved value of
            // 3 hides the overlays under children 0, 1 and 2.
            for (int i = 0; i < currentUnlockLevel; i++)
            {
                //Lock image turns off
                Level.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
            }
        

	}
    public void SelectionAd()
    {
    }

	// Update is called once per frame
	void Update () {
        
	}
     
    public void LevelImagsOn(int levelImage)
    {
        for (int i = 0; i < Images.Length; i++)
        {
            if (i == levelImage)
            {
                Images[i].SetActive(true);
                // Level numbers are one-based, so index 0 records level 1.
                ConstantClass.LevelNumber = i + 1;
            }
            else
            {
                Images[i].SetActive(false);
                Debug.Log("Here");
            }
        }
    }
     
}
