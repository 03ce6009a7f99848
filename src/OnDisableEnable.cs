using UnityEngine;




/// <summary>
/// Start and Update are empty, so attaching this behaviour changes nothing at runtime.
/// </summary>
public class OnDisableEnable : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
		
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
