/*
 * Colours a crosshair image each frame from a forward raycast. It turns red when the first
 * collider hit within 500 units is tagged Flesh or Civilians, and white on any other hit or when
 * nothing is hit.
 */
using UnityEngine;
using UnityEngine.UI;
public class CrossHairColorchange : MonoBehaviour {


	private Ray ray;
	private RaycastHit hit;
	public Image Crosshair;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Converts local forward into a world direction, so the ray follows this object's
		// rotation.
		Vector3 fwd = transform.TransformDirection(Vector3.forward);


	

		if (Physics.Raycast(transform.position, fwd, out hit, 500))
		{

			if (hit.collider.gameObject.tag == "Flesh" || hit.collider.gameObject.tag == "Civilians")
			{

				Crosshair.GetComponent<Image>().color = Color.red;
			}

			else
			{
				Crosshair.GetComponent<Image>().color = Color.white;
			}	
		}
		else
		{
			Crosshair.GetComponent<Image>().color = Color.white;

			Debug.Log("Here ia m ");
		}
	}
}
