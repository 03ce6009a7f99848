/*
 * When the Player leaves this trigger, Tile0 moves along its own z axis by the sign of the dot
 * product of the two forward vectors. Facing with this tile moves it +2100, facing against it
 * moves it -2100, and check is set.
 */
using UnityEngine;

public class RandomTile1 : MonoBehaviour {
    public GameObject Tile0;
    public bool check;
    public float MoveDistance;
    // Use this for initialization
	void Start () {
        
	}
	void Update()
    {
        
    }
    void OnTriggerExit(Collider C)
    {
        if (C.gameObject.tag == "Player")
        {            
            if (Vector3.Dot(transform.forward, C.transform.forward) > 0)
            {
                Tile0.transform.Translate(0, 0, 2100f);
                 Debug.Log(" Tile 0 Position "+Tile0.transform.localPosition.z);
            }
            if (Vector3.Dot(transform.forward, C.transform.forward) < 0)
            {
                Tile0.transform.Translate(0, 0, -2100f);
                 Debug.Log(" Tile 0 Position "+Tile0.transform.localPosition.z);
            }
            check = true;
        }
    }
    }
