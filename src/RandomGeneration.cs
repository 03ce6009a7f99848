using UnityEngine;
using UnityEngine.UI;

using Random = UnityEngine.Random;

public class RandomGeneration : MonoBehaviour {
	
	
	public GameObject[] Props;
	
	// Use this for initialization
	void Start () {
		
		// The integer Range excludes its maximum, so x runs from 0 to Length-1. An empty Props
		// makes the next line throw. Only one prop is activated, and the rest keep their scene
		// state.
		int x=Random.Range(0, Props.Length);
		
		Props[x].SetActive(true);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
