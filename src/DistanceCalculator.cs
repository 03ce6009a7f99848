/*
 * Measures how far the Player-tagged object has moved since Start and pays points for it. Each
 * frame it adds the straight-line step since the previous frame and shows the total rounded up. It
 * also shows (total / 100) * 5 using integer division. Each time the total passes another
 * CashInceremet units, it adds 5 to the saved points balance.
 */
using UnityEngine;
using UnityEngine.UI;

public class DistanceCalculator : MonoBehaviour {

	public Text DistanceText;

	public Text CurerencyText;

	private float distanceTravelled;
	private Vector3 lastPosition;
	private bool[] flags=new bool[10];
	public int mypoints;

	public GameObject Vehicle;

	public float initial;

    public float CashInceremet = 100;

	// Use this for initialization
	void Start () 
	{

		// Replaces any Inspector value, so an object tagged Player must exist when Start runs.
		Vehicle=GameObject.FindGameObjectWithTag("Player");
		lastPosition = Vehicle.transform.position;
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		distanceTravelled += Vector3.Distance (Vehicle.transform.position, lastPosition);
		lastPosition = Vehicle.transform.position;


		int intDistance=Mathf.CeilToInt(distanceTravelled);

		DistanceText.text=intDistance.ToString();

// Integer division, so 250 gives 2 * 5 = 10 and 99 gives 0.
mypoints=(intDistance/100)*5;

CurerencyText.text=mypoints.ToString();

        // At most one step is paid per frame. With CashInceremet 100, a total of 100.4 moves
        // initial to 100 and adds 5. A jump across several steps in one frame is paid over the
        // following frames.
        if (distanceTravelled > initial+ CashInceremet) 
        {
            initial += CashInceremet;
			PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs,PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs)+5);
        }
	

	}
	
}
