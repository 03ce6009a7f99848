/*
 * When a collider tagged Coin, Bar or Dollar leaves this trigger, it awards points through
 * PointsPopUp, hides the object and raises PlayerHealth.startingHealth by 10, 50 or 20, capped at
 * 100. A coroutine reactivates the hidden object one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CollectableTrigger : MonoBehaviour
{
    public GameObject Coin, Bar, Dollar;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// The reward fires on leaving the trigger, not on entering it; an object has one tag, so at
    /// most one branch runs per call.
    /// </summary>
    private void OnTriggerExit(Collider C)
    {
        if (C.gameObject.tag == "Coin")
        {
            PointsPopUp.Instance.Coin(10);
            // The field keeps only the latest object of each kind; each respawn coroutine keeps
            // the object it was started for.
            Coin = C.gameObject;
            Coin.SetActive(false);
            // Health 95 gives 105, which is at least 100, so it becomes 100; health 60 becomes 70.
            PlayerHealth.Instance.startingHealth = PlayerHealth.Instance.startingHealth + 10 >= 100 ? 100 : PlayerHealth.Instance.startingHealth + 10;
            StartCoroutine(WaitCoin(1.0f));
            
        }
        if (C.gameObject.tag == "Bar")
        {
            PointsPopUp.Instance.Bar(50);
            Bar = C.gameObject;
            Bar.SetActive(false);
            // A bar adds 50, so any health of 50 or more is set to 100.
            PlayerHealth.Instance.startingHealth = PlayerHealth.Instance.startingHealth + 50 >= 100 ? 100 : PlayerHealth.Instance.startingHealth + 50;
            StartCoroutine(WaitBar(1.0f));
        }
        if (C.gameObject.tag == "Dollar")
        {
            PointsPopUp.Instance.Dollar(20);
            Dollar = C.gameObject;
            Dollar.SetActive(false);
            PlayerHealth.Instance.startingHealth = PlayerHealth.Instance.startingHealth + 20 >= 100 ? 100 : PlayerHealth.Instance.startingHealth + 20;
            StartCoroutine(WaitDollar(1.0f));
            
        }

    }
    IEnumerator WaitCoin(float waitTime)
    {
        GameObject coin = Coin;
        // WaitForSeconds counts scaled time, so changing Time.timeScale stretches or shortens the
        // respawn delay.
        yield return new WaitForSeconds(waitTime);
        Debug.Log("Coin Generated");
        coin.SetActive(true);
    }
    IEnumerator WaitBar(float waitTime)
    {
        GameObject bar = Bar;
        yield return new WaitForSeconds(waitTime);
        Debug.Log("Bar Generated");
        bar.SetActive(true);
    }
    IEnumerator WaitDollar(float waitTime)
    {
        GameObject dollar = Dollar;
        yield return new WaitForSeconds(waitTime);
        Debug.Log("Dollar Generated");
        dollar.SetActive(true);
    }
}
