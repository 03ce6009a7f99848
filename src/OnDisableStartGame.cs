using UnityEngine;

public class OnDisableStartGame : MonoBehaviour {

    public GameObject StartTimer;
    // Use this for initialization
    void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Disabling this object, for example when an intro ends, switches on the StartTimer object.
    /// </summary>
    void OnDisable()
    {
        StartTimer.SetActive(true);
    }


}
