using UnityEngine;

public class LeftIndicatorScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    /// <summary>
    /// Passing this trigger without LI set removes it; with LI set it stays active.
    /// </summary>
    void OnTriggerExit(Collider C)
    {
        if (C.gameObject.tag == "MyCar")
        {
            if ( ConstantClass.LI == false)
            {
                // GameObjectPassed
                gameObject.SetActive(false);
            }

        }
    }
}
