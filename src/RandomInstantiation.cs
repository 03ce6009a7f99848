using UnityEngine;

/// <summary>
/// Holds three traffic prefab lists; this script spawns nothing itself.
/// </summary>
public class RandomInstantiation : MonoBehaviour
{
    public GameObject[] Traffic0;
    public GameObject[] Traffic1;
    public GameObject[] Traffic2;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
