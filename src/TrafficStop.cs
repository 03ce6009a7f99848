/*
 * Pauses the splineMove on this object or a parent when entering a Stop-tagged trigger, and
 * resumes it one second after leaving that trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SWS;
using UnityStandardAssets.Vehicles.Car;

public class TrafficStop : MonoBehaviour
{
    Ray ray;   
  
     
    RaycastHit hit;

    // Start is called before the first frame update
    void Start()
    {

        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider C)
    {
        if (C.gameObject.tag == "Stop")
        {
            // GetComponentInParent checks this object first and then its ancestors.
            gameObject.GetComponentInParent<splineMove>().Pause(0);
            Debug.Log("Here");
        }
          
        
    }
    private void OnTriggerExit(Collider C)
    {

        if (C.gameObject.tag == "Stop")
        {
            Debug.Log("There");
            // Resuming is delayed 1 second after exit instead of happening at once.
            StartCoroutine(Wait(1.0f));

        }

    }
    IEnumerator Wait(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        gameObject.GetComponentInParent<splineMove>().Resume();
    }
}
