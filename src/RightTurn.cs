using UnityEngine;

public class RightTurn : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        
    }

    /// <summary>
    /// A car leaving with RI set hides this marker and records a right turn in
    /// ConstantClass.RightTurn.
    /// </summary>
    void OnTriggerExit(Collider C)
    {
        if (C.gameObject.tag == "MyCar" )
        {
            if (ConstantClass.RI)
            {
                gameObject.SetActive(false);
                ConstantClass.RightTurn = true;
            }
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
