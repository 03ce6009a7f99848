using UnityEngine;

/// <summary>
/// Level1 and Level2 are empty, so calling them has no effect.
/// </summary>
public class LevelObjectives : MonoBehaviour {

	// Use this for initialization
    public GameObject[] ObjectivesLevel1;


    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    
	public void Level1()
    {

    }

    public void Level2()
    {

    }
}
