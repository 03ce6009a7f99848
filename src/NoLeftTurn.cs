/*
 * Hides this marker when the player's car leaves its trigger, unless both ConstantClass.LeftTurn
 * and ConstantClass.LI are set, in which case the marker stays active.
 */
using UnityEngine;

public class NoLeftTurn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerExit(Collider C)
    {
        if(C.gameObject.tag == "MyCar")
        {
            // Of the four flag combinations, only this one keeps the marker.
            if (ConstantClass.LeftTurn && ConstantClass.LI)
            {

            }
            else if (!ConstantClass.LeftTurn && ConstantClass.LI)
            {
                gameObject.SetActive(false);
            }
            else if (ConstantClass.LeftTurn && !ConstantClass.LI)
            {
                gameObject.SetActive(false);
            }
            else if (!ConstantClass.LeftTurn && !ConstantClass.LI)
            {
                 gameObject.SetActive(false);
            }

        }
    }

}
