using UnityEngine;

public class GameOver : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Any Player-tagged collider entering this trigger fails the level through the UI script's
    /// delayed call.
    /// </summary>
    private void OnTriggerEnter(Collider C)
    {
        Debug.Log(C.name);
        if (C.gameObject.tag == "Player")
        {
            Debug.Log(C.name);
            GamePlayGenericUIScript.Instance.LevelFailFunctionWithDelay();
        }


    }
}
