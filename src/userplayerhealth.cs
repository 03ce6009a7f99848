using UnityEngine;
using UnityEngine.SceneManagement;

public class userplayerhealth : MonoBehaviour
{
    public GameObject[] health;
    /// <summary>
    /// Index of the next heart icon to hide. It starts at 2, so health needs at least three
    /// entries.
    /// </summary>
    public int heart = 2;

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnCollisionEnter (Collision other)
    {   
        print("Tag " + other.gameObject.tag + "    " + other.gameObject.name);

        // Layers 9 and 10 and the Enemy and Player tags cost no heart. Any other collision hides
        // one icon while one is left.
        if(heart >= 0 && other.gameObject.layer != 10 && other.gameObject.tag != "Enemy" && other.gameObject.tag != "Player" && other.gameObject.layer != 9)
        {
            health[heart].SetActive(false);
            heart--;
            // The third costly hit takes heart below zero, records the reason and loads the
            // GameOver scene.
            if (heart < 0)
            {
                PlayerPrefs.SetString("GameOver", "Crashed");
                callGameOver();
               
            }
                
        }
            

       
        
    }

    public void callGameOver()
    {

        SceneManager.LoadScene("GameOver");

    }
}
