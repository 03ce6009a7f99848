/*
 * Extends a road by spawning a tile each time a collider tagged Endless leaves this trigger.
 * SetNewTrack picks one of the two tile objects at random and instantiates a copy at that object's
 * own position and rotation.
 */
using UnityEngine;

public class EndlessRoad : MonoBehaviour {

    // Use this for initialization
    public GameObject Tile;

    public GameObject Tile1;
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerExit(Collider C)
    {
        if (C.gameObject.tag == "Endless")
        {
            Debug.Log("here");
            Debug.Log(C.gameObject.name);
            SetNewTrack();
       
        }
    }

    void SetNewTrack ()
    {



        // The integer overload of Random.Range excludes its maximum, so this yields 1 or 2 with
        // equal chance and exactly one tile spawns per exit.
        int Rand = Random.Range(1, 3);

        if (Rand == 1)
        {
            Instantiate(Tile, Tile.transform.position, Tile.transform.rotation);

        }

        if (Rand == 2)
        {
            Instantiate(Tile1, Tile1.transform.position, Tile1.transform.rotation);

        }
    }
}
