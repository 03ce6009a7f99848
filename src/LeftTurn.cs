using UnityEngine;

public class LeftTurn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    /// <summary>
    /// Counts the left turn only when LI is set as the car leaves; the trigger then removes itself.
    /// </summary>
    void OnTriggerExit(Collider C)
    {
        if (C.gameObject.tag == "MyCar" && ConstantClass.LI == true)
        {
            // GameObjectPassed
            gameObject.SetActive(false);
            ConstantClass.LeftTurn = true;
        }
    }
}
