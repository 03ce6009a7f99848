/*
 * Enables at most one of three scene cars when the scene loads. Awake switches all three off, then
 * switches on the car whose index equals ConstantClass.CarSelected, provided its saved flag is 1.
 * Because this runs in Awake, the choice is made before any Start in the scene. If CarSelected is
 * 3 or more, or the selected car is not owned, all three stay off.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarsActivation : MonoBehaviour {


    public GameObject Car0;
    public GameObject Car1;
    public GameObject Car2;


	// Use this for initialization
	void Awake () {
        Car0.SetActive(false);
        Car1.SetActive(false);
        Car2.SetActive(false);
        if (PlayerPrefs.GetInt(ConstantClass.Car0PlayerPrefs)==1 && ConstantClass.CarSelected==0)
        {
            Car0.SetActive(true);
            Debug.Log("Car0");
        }
       
        if (PlayerPrefs.GetInt(ConstantClass.Car1PlayerPrefs) == 1 && ConstantClass.CarSelected == 1)
        {
            Car1.SetActive(true);
            Debug.Log("Car0");
        }
        if (PlayerPrefs.GetInt(ConstantClass.Car2PlayerPrefs) == 1 && ConstantClass.CarSelected == 2)
        {
            Car2.SetActive(true);
            Debug.Log("Car0");
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void Start()
    {
        
    }

}
