using UnityEngine;

public class PositionSet : MonoBehaviour {
    public GameObject T1;
    public GameObject T2;
    public GameObject T3;

    public GameObject Vehicle;
    public Vector3 VehicleVelocity;
	// Use this for initialization
	void Start () {
        // Needs an object tagged "Player" with a Rigidbody, or Start throws.
        Vehicle = GameObject.FindGameObjectWithTag("Player");
        VehicleVelocity = Vehicle.GetComponent<Rigidbody>().velocity;
        Debug.Log(VehicleVelocity);
        // Pushes this object 3753 units along its own forward axis once at start.
        gameObject.transform.Translate(0f, 0f, 3753f);

    }
	// Update is called once per frame
	void Update () {
	
	}
}
