/*
 * Recycles road tiles: when the Player leaves this trigger, Tile2 moves 2100 units along its own
 * forward axis whichever way the player faces relative to this tile, and check is set.
 */
using UnityEngine;

public class RandomTile0 : MonoBehaviour {

    public GameObject Tile2;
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
            Debug.Log(C.gameObject.name);
            // A player at exactly right angles to this tile gives a dot of 0, and nothing moves.
            if (Vector3.Dot(transform.forward, C.transform.forward) > 0)
            {
                Tile2.transform.Translate(0, 0, 2100f);
                Debug.Log(" Tile 2 Position " + Tile2.transform.localPosition.z);
            }
            if (Vector3.Dot(transform.forward, C.transform.forward) < 0)
            {
                Tile2.transform.Translate(0, 0, 2100f);
                Debug.Log(" Tile 2 Position " + Tile2.transform.localPosition.z);
            }
            check = true;
        }
    }
}
