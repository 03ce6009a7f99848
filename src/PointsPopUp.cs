/*
 * Spawns a timed UI pop-up under PointsPanel for game events. For the four reward kinds it also
 * adds the given amount to the saved points total, saves it and plays the collection sound. Busted
 * only shows its pop-up. Callers reach it through Instance, which finds the scene object on first
 * use.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointsPopUp : MonoBehaviour
{
    static PointsPopUp _Instance;
    public AudioSource PointsCollectionSound;
    public GameObject IncrementPrefab;
    public GameObject DecrementPrefab;
    public GameObject HeavyIncrementPrefab;
    public GameObject HeavyDecrementPrefab;
    public GameObject PointsPanel;
    public GameObject CoinPointsPrefab;
    public GameObject BarPointsPrefab;
    public GameObject DollarPointsPrefab;
    public GameObject EnemyPointsPrefab;
    public GameObject BustedPrefab;
    /// <summary>
    /// Caches the object FindObjectOfType returns; while none exists in the scene, each call
    /// searches again and returns null.
    /// </summary>
    public static PointsPopUp Instance
    {
        get
        {
            if (!_Instance)
            {
                _Instance = FindObjectOfType<PointsPopUp>();
            }
            return _Instance;
        }
    }
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Busted()
    {
        GameObject popUp = Instantiate(BustedPrefab);
        // Passing false keeps the prefab's local layout instead of its world position, which suits
        // a UI parent.
        popUp.transform.SetParent(PointsPanel.transform, false);
        // The busted pop-up lives 4 seconds, shorter than the 9 used for rewards.
        Destroy(popUp, 4f);
    }
    public void Enemy(int incrementValue)
    {
        GameObject popUp = Instantiate(EnemyPointsPrefab);
        popUp.transform.SetParent(PointsPanel.transform, false);
        Destroy(popUp, 9f);
        // Read, add and write on the saved total: with 250 stored and incrementValue 50, 300 is
        // stored; a negative value subtracts.
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) + incrementValue);
        // Saving right away writes the new total to storage at once instead of waiting for a later
        // save.
        PlayerPrefs.Save();
        PointsCollectionSound.Play();
    }
    public void Coin(int incrementValue)
    {
        GameObject popUp = Instantiate(CoinPointsPrefab);
        popUp.transform.SetParent(PointsPanel.transform, false);
        Destroy(popUp, 9f);
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) + incrementValue);
        PlayerPrefs.Save();
        PointsCollectionSound.Play();
    }
    public void Bar(int incrementValue)
    {
        GameObject popUp = Instantiate(BarPointsPrefab);
        popUp.transform.SetParent(PointsPanel.transform, false);
        Destroy(popUp, 9f);
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) + incrementValue);
        PlayerPrefs.Save();
        PointsCollectionSound.Play();
    }
    public void Dollar(int incrementValue)
    {
        GameObject popUp = Instantiate(DollarPointsPrefab);
        popUp.transform.SetParent(PointsPanel.transform, false);
        Destroy(popUp, 9f);
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) + incrementValue);
        PlayerPrefs.Save();
        PointsCollectionSound.Play();
    }
}
