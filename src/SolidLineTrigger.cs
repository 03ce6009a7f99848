using UnityEngine;

/// <summary>
/// Logs when the car enters or leaves the solid line; no penalty is applied here.
/// </summary>
public class SolidLineTrigger : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider C)
    {
        if(C.gameObject.tag == "MyCar")
        {
            Debug.Log("Enter");
        }
    }
    void OnTriggerExit(Collider C)
    {
        if (C.gameObject.tag == "MyCar")
        {
            Debug.Log("Exit");
        }
    }
}
