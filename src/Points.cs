using UnityEngine;
using UnityEngine.UI;

public class Points : MonoBehaviour {

    public Text pointsText;
    bool isLevelFail;
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        // Reads PlayerPrefs every frame, so any saved change shows at once.
        pointsText.text = PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs).ToString();
        
	}
}
