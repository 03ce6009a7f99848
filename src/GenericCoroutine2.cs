using UnityEngine;
using System.Collections;

/// <summary>
/// Hides its own object three seconds after every enable.
/// </summary>
public class GenericCoroutine2 : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	 IEnumerator Wait(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		this.gameObject.SetActive (false);
	}

	void OnEnable()
	{
		StartCoroutine(Wait(3.0f));
	}
}
