/*
 * Drives one step of a chain of pick-up points: entering with the car swaps in the success sprite,
 * stops the animator and hands the "PickPoint" tag to NextPoint; leaving swaps in the
 * after-success sprite, disables this collider and enables NextPoint's animator and collider.
 */
using UnityEngine;

public class QuadTriggerCheck : MonoBehaviour {

    public GameObject NextPoint;
    public Sprite SuccessSprite;
    public Sprite AfterSuccessSprite;
    public Color aColor = Color.white;
    public Color aColorObj;
    // Use this for initialization
    void Start()
    {
        aColorObj = gameObject.GetComponent<SpriteRenderer>().color;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider C)
    {
        if (C.gameObject.tag == "MyCar")
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = SuccessSprite;
            gameObject.GetComponent<Animator>().enabled = false;
            aColorObj = this.aColor;
            Debug.Log(aColorObj);
            gameObject.tag = "Untagged";
            // NextPoint is tagged on entry, but its collider and animator are switched on only on
            // exit.
            NextPoint.tag = "PickPoint";


        }
    }
    void OnTriggerExit(Collider C)
    {

        if (C.gameObject.tag == "MyCar")
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = AfterSuccessSprite;
            gameObject.GetComponent<BoxCollider>().enabled = false;
            aColorObj = this.aColor;

            NextPoint.GetComponent<Animator>().enabled = true;
            NextPoint.GetComponent<BoxCollider>().enabled = true;
                      

        }
    }
}
