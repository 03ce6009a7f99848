/*
 * Switches lists of objects on and off when this object is enabled or disabled. On enable,
 * ActivateObjects switches objectsToEnable on and then objectsToDisable off, either at once or,
 * when EnableWithDelay is set, after delay seconds through a coroutine. On disable,
 * objectsToDisableOnDisable are switched off and objectsToDisableOnEnable switched on, with null
 * entries skipped. The public SetActive helpers let UI events toggle a given object or this one.
 */
using UnityEngine;
using System.Collections;

public class EnableDisableOnEnableDisable : MonoBehaviour {


    public GameObject[] objectsToEnable;
    public GameObject[] objectsToDisable;

    public bool EnableWithDelay;
    public GameObject[] objectsToDisableOnDisable;

    public GameObject[] objectsToDisableOnEnable;


    public float delay = 1f;


    void OnDisable()
    {
        foreach (GameObject Disablerprefab in objectsToDisableOnDisable)
        {
            if (Disablerprefab != null)
            {
                Disablerprefab.SetActive(false);
            }
        }
        foreach (GameObject Enablerprefab in objectsToDisableOnEnable)
        {
            if (Enablerprefab != null)
            {
                Enablerprefab.SetActive(true);
            }
        }
    }

    public void SetActiveFalse(GameObject Obj)
    {
        Obj.SetActive(false);
    }

    public void SetActiveSelfFalse()
    {
        gameObject.SetActive(false);
    }

    public void SetActiveTrue(GameObject Obj)
    {
        Obj.SetActive(true);
    }

    IEnumerator CallAfterDelay(float delay)
    {
        
        yield return new WaitForSeconds(delay);
        ActivateObjects();
    }
    void OnEnable()
    {
        if (EnableWithDelay)
        {
            // Unity stops a GameObject's coroutines when it is deactivated, so disabling this
            // object before delay elapses cancels the pending activation.
            StartCoroutine(CallAfterDelay(delay));
        }
        else
        {
            ActivateObjects();
        }
        
    }
    void ActivateObjects()
    {
        foreach (GameObject obj in objectsToEnable)
        {
            obj.SetActive(true);
        }

        // Runs after the enable loop, so an object listed in both arrays ends up inactive.
        foreach (GameObject obj in objectsToDisable)
        {
            obj.SetActive(false);
        }
    }
}
