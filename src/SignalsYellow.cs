/*
 * Runs an endless red, yellow, green cycle as a chain of coroutines, each starting the next, with
 * red 5 seconds, yellow 1 and green 5. RedSignalTrigger is tagged "RedSignal" only while red is
 * lit.
 */
using UnityEngine;
using System.Collections;

public class SignalsYellow : MonoBehaviour {
    public GameObject RedSignalTrigger;


	public GameObject Red;
	public GameObject Yellow;
	public GameObject Green;
	// Use this for initialization
	void Start () {
        // Starting with RedSignalOff makes this light's first change, after 1 second, go from red
        // to yellow.
        StartCoroutine(RedSignalOff(1f));
    }
    void Update()
    {

    }

    IEnumerator RedSignalOff(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Red.SetActive(false);
        Yellow.SetActive(true);
        RedSignalTrigger.tag = "Untagged";
        StartCoroutine(YellowSignalOff(1f));
        
    }
    IEnumerator YellowSignalOff(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Yellow.SetActive(false);
        Green.SetActive(true);
        StartCoroutine(GreenSignalOff(5f));
        
    }
    IEnumerator GreenSignalOff(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Green.SetActive(false);
        Red.SetActive(true);
        RedSignalTrigger.tag = "RedSignal";
        StartCoroutine(RedSignalOff(5f));
        
    }
}
