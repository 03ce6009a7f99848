/*
 * Start gathers the wheel colliders under this object. Each frame, the tag of the ground each
 * wheel touches picks which one of Traffic0, Traffic1 or Traffic2 is active, turning off the other
 * two. When wheels touch differently tagged tiles, the last matching wheel in array order sets the
 * final state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using UnityEngine.SceneManagement;

public class WheelHitCheck : MonoBehaviour
{
    public WheelCollider[] wheelsColliders;

    public GameObject Traffic0,Traffic1,Traffic2;
    public string tagForHit0 = "Tile0";
    public string tagForHit1 = "Tile1";
    public string tagForHit2 = "Tile2";

    // Start is called before the first frame update
    void Start()
    {
        GetWheelCollidersInHierarchy();
    }

    // Update is called once per frame
    void Update()
    {
        // Front wheels on Tile0 and a later wheel on Tile1 leave Traffic1 active at the end of the
        // frame.
        foreach (WheelCollider wheel in wheelsColliders)
        {
            // A hit with no collider skips the tag checks for that check.
            if (getWheelHit(wheel).collider)
            {
                if (getWheelHit(wheel).collider.tag == tagForHit0)
                {
                    Traffic0.SetActive(true);
                    Traffic1.SetActive(false);
                    Traffic2.SetActive(false);
                    // The tag has already matched, so the remaining checks for this wheel are
                    // skipped.
                    continue;
                }
            }
                
            if(getWheelHit(wheel).collider)
            {
                if (getWheelHit(wheel).collider.tag == tagForHit1)
                {
                    Traffic0.SetActive(false);
                    Traffic1.SetActive(true);
                    Traffic2.SetActive(false);
                    continue;
                }
            }

            if (getWheelHit(wheel).collider)
            {
                if (getWheelHit(wheel).collider.tag == tagForHit2)
                {
                    Traffic0.SetActive(false);
                    Traffic1.SetActive(false);
                    Traffic2.SetActive(true);
                }
            }
                

        }
    }

    /// <summary>
    /// Each call queries GetGroundHit again, so one wheel can be queried up to six times per frame.
    /// </summary>
    WheelHit getWheelHit(WheelCollider wc)
    {
        WheelHit wheelHit;
        wc.GetGroundHit(out wheelHit);
        return wheelHit;
    }

    void GetWheelCollidersInHierarchy()
    {
        // The result includes colliders on this object itself and replaces any array set in the
        // inspector.
        wheelsColliders = transform.GetComponentsInChildren<WheelCollider>();
    }

    /// <summary>
    /// After waitTime seconds, it reports the level as complete through GamePlayGenericUIScript.
    /// </summary>
    IEnumerator WaitGE(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        GamePlayGenericUIScript.Instance.LevelCompleteFunction();
    }
}
