/*
 * When the Player leaves this trigger, Tile1 moves 2100 units forward in its own space whether the
 * player faces with or against this tile, and check is set; a player at right angles gives a dot
 * of 0 and nothing moves.
 */
using UnityEngine;

public class RandomTile2 : MonoBehaviour {

    public GameObject Tile1;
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
                Tile1.transform.Translate(0, 0, 2100f);
                 Debug.Log(" Tile 1 Position "+Tile1.transform.localPosition.z);
            }
            if (Vector3.Dot(transform.forward, C.transform.forward) < 0)
            {
                 Tile1.transform.Translate(0, 0, 2100f);
                 Debug.Log(" Tile 1 Position "+Tile1.transform.localPosition.z);
            }
            check = true;
        }
    }
}
