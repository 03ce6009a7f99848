/*
 * When an Enemy-tagged collider enters, it disables the enemy's box collider, sets the animator's
 * autopunching flag and plays the enemy's Dead animation. A coroutine chain then passes that enemy
 * along: after 0.6 seconds it clears the flag and awards 20 points plus 20 health, capped at 100;
 * after 2 more it hides the enemy; after 10 more it reactivates it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyTrgger : MonoBehaviour
{
    public Animator character;
    public BoxCollider bx;
    public Animation anim;
    public GameObject Enemy;
    bool OnTimePlayCheck;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter (Collider C)
    {
        if (C.gameObject.tag == "Enemy")
        {
            // The field keeps only the latest enemy; the coroutines keep the one they were started for.
            Enemy = C.gameObject;
            bx = C.gameObject.GetComponent<BoxCollider>();
            // Disabling the collider stops the same enemy from starting the sequence again while
            // it runs.
            bx.enabled = false;
            character.SetBool("autopunching", true);
            anim = C.gameObject.GetComponent<Animation>();
            anim.Play("Dead");
            StartCoroutine(WaitReward(0.6f));
        }
    }
    IEnumerator WaitReward(float waitTime)
    {
        GameObject enemy = Enemy;
        yield return new WaitForSeconds(waitTime);
        character.SetBool("autopunching", false);
        bx.enabled = false;
        PointsPopUp.Instance.Enemy(20);
        PlayerHealth.Instance.startingHealth = PlayerHealth.Instance.startingHealth + 20 >= 100? 100 : PlayerHealth.Instance.startingHealth + 20;
        // Passing the enemy as an argument lets each later step act on it even if another enemy
        // has replaced the field.
        StartCoroutine(WaitHide(2.0f, enemy));
    }
    IEnumerator WaitHide(float waitTime, GameObject enemy)
    {
        yield return new WaitForSeconds(waitTime);
        enemy.SetActive(false);
        StartCoroutine(WaitRespawn(10.0f, enemy));
    }

    /// <summary>
    /// Respawn comes 0.6 + 2 + 10 = 12.6 seconds after contact.
    /// </summary>
    IEnumerator WaitRespawn(float waitTime, GameObject enemy)
    {
        
        yield return new WaitForSeconds(waitTime);
        enemy.SetActive(true);
        // Re-enabling the collider lets the respawned enemy trigger the sequence again.
        enemy.GetComponent<BoxCollider>().enabled = true;

    }
}
