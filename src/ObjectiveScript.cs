/*
 * Types ObjectiveTextEng into the Text component on the same object one character at a time, with
 * a tick sound for each character.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ObjectiveScript : MonoBehaviour {

	
	public string ObjectiveTextEng;
	
	public string str;
	public AudioSource tikTikSound;

	// Use this for initialization
	void Start () {
		StartCoroutine(AnimateText(ObjectiveTextEng));
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Each step appends one character and then waits 0.1 s of scaled time, so "Go" takes about 0.2
	/// s and typing halts while timeScale is 0.
	/// </summary>
	IEnumerator AnimateText(string strComplete)
	{
		int i = 0;
		str = string.Empty;
		
		while (i < strComplete.Length)
		{
			str +=strComplete[i++];
			tikTikSound.Play();
			gameObject.GetComponent<Text>().text = str;
			yield return new WaitForSeconds(.1f);
		
			if(str.CompareTo(ObjectiveTextEng) == 0){
				Debug.Log(str);
		}

		}
	
	}
	
	
}
