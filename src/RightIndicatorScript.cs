using UnityEngine;

public class RightIndicatorScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// A car leaving with the right indicator off hides this marker; with it on, the marker stays.
    /// </summary>
    void OnTriggerExit(Collider C)
    {
        if (C.gameObject.tag == "MyCar")
        {
            if (!ConstantClass.RI)
            {
                
                    gameObject.SetActive(false);
                
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }


}
