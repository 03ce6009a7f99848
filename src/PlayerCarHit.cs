/*
 * Logs a collision with traffic once per contact: a hit counts only when the parent Rigidbody's
 * speed is above 10, and isHitting stays false until the car leaves a Traffic trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerCarHit : MonoBehaviour {
   
     bool isHitting;
    // Use this for initialization
    void Start () {
        isHitting = true;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider C)
    {
        if(isHitting && C.gameObject.tag == "Traffic")
        {
            if(gameObject.GetComponentInParent<Rigidbody>().velocity.magnitude > 10)
            {
                Debug.Log(C.gameObject.name);
                isHitting = false;
            }
        }
    }

    void OnTriggerExit(Collider C)
    {
        if(C.gameObject.tag == "Traffic")
        {
            Debug.Log("Here i am ");
            isHitting = true;
        }
    }
}
