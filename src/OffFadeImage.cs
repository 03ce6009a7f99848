using UnityEngine;
using System.Collections;

public class OffFadeImage : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator Wait(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Each enable starts a fresh three-second timer that hides this object again.
    /// </summary>
    void OnEnable()
    {
        StartCoroutine(Wait(3f));

    }
}
