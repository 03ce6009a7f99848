using UnityEngine;
using UnityEngine.UI;

public class TimerCounter : MonoBehaviour{
    public Text TimerMinutesText;
    /// <summary>
    /// Countdown in seconds; 1000 shows as 16:40.
    /// </summary>
    public float mytime = 1000f;
     bool check = true;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Stops counting near zero so the display never goes negative.
        if (mytime>0.4)
        {
             
            mytime -= Time.deltaTime;

            float minutes = Mathf.Floor(mytime / 60);//Divide the time by sixty to get the minutes.                                   
            // For example 125.7 seconds shows as 02:05.
            float seconds = Mathf.Floor(mytime % 60);//Use the euclidean division for the seconds.


            TimerMinutesText.text = minutes.ToString("00") + ":" + seconds.ToString("00");
        }else
        {
            // check makes the level fail fire once, not every frame.
            if(mytime<0.5 && check)
            {
                GamePlayGenericUIScript.Instance.LevelFailFunction();
                check = false;
            }
        }
	}
}
