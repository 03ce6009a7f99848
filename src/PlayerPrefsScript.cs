/*
 * Seeds default PlayerPrefs values in Start: the first item key gets 1 and the other six get 0,
 * each written only when the key is absent, and the points key starts from ConstantClass.points.
 * ClearData and AddCash are public hooks that wipe every saved key or set points to a fixed
 * 100000000.
 */
using UnityEngine;

public class PlayerPrefsScript : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        
	}
	
    void OnEnable()
    {
        
    }
	void Start () {
	    // Writing only missing keys keeps saved progress across launches; item 0 starts at 1 while
	    // the rest start at 0.
	    if(!PlayerPrefs.HasKey(ConstantClass.Item0PlayerPrefs))
        {
            PlayerPrefs.SetInt(ConstantClass.Item0PlayerPrefs, 1);
            Debug.Log("Car0PlayerPrefs " + PlayerPrefs.GetInt(ConstantClass.Item0PlayerPrefs));
        }
        if (!PlayerPrefs.HasKey(ConstantClass.Item1PlayerPrefs))
        {
            PlayerPrefs.SetInt(ConstantClass.Item1PlayerPrefs, 0);
            Debug.Log("Car1PlayerPrefs " + PlayerPrefs.GetInt(ConstantClass.Item1PlayerPrefs));
        }
        if (!PlayerPrefs.HasKey(ConstantClass.Item2PlayerPrefs))
        {
            PlayerPrefs.SetInt(ConstantClass.Item2PlayerPrefs, 0);
            Debug.Log("Car2PlayerPrefs " + PlayerPrefs.GetInt(ConstantClass.Item2PlayerPrefs));
        }
        if (!PlayerPrefs.HasKey(ConstantClass.Item3PlayerPrefs))
        {
            PlayerPrefs.SetInt(ConstantClass.Item3PlayerPrefs, 0);
            Debug.Log("Car3PlayerPrefs " + PlayerPrefs.GetInt(ConstantClass.Item3PlayerPrefs));
        }
        if (!PlayerPrefs.HasKey(ConstantClass.Item4PlayerPrefs))
        {
            PlayerPrefs.SetInt(ConstantClass.Item4PlayerPrefs, 0);
            Debug.Log("Car4PlayerPrefs " + PlayerPrefs.GetInt(ConstantClass.Item4PlayerPrefs));
        }
        if (!PlayerPrefs.HasKey(ConstantClass.Item5PlayerPrefs))
        {
            PlayerPrefs.SetInt(ConstantClass.Item5PlayerPrefs, 0);
            Debug.Log("Car5PlayerPrefs " + PlayerPrefs.GetInt(ConstantClass.Item5PlayerPrefs));
        }
        if (!PlayerPrefs.HasKey(ConstantClass.Item6PlayerPrefs))
        {
            PlayerPrefs.SetInt(ConstantClass.Item6PlayerPrefs, 0);
            Debug.Log("Car6PlayerPrefs " + PlayerPrefs.GetInt(ConstantClass.Item6PlayerPrefs));
        }

        // ConstantClass.points is read only on the first run; later runs keep the saved total.
        if(!PlayerPrefs.HasKey(ConstantClass.PointsPlayerPrefs))
        {
            PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs , ConstantClass.points);
            Debug.Log("PointsPlayerPrefs " + PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs));
        }
        else
        {
            // This branch writes back the value it just read, so the stored total is unchanged.
            PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs ,  PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs));
        }
    }
    void Update()
    {
    }

	
    public void ClearData()
    {
        // Deletes all keys, including the level unlock progress that MissionSelection reads; the
        // defaults here return only on the next Start.
        PlayerPrefs.DeleteAll();
    }
    public void AddCash()
    {
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, 100000000);
    }
}
