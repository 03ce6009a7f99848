using UnityEngine;

public class LightsOnOff : MonoBehaviour 
{

	/// <summary>
	/// The fields are public, but Awake replaces them by looking each object up by name in the
	/// scene.
	/// </summary>
	public GameObject CLights;
	public GameObject LLight;
	public GameObject RLight;
	public GameObject CarHeadLights1;
	public GameObject CarHeadLights2;

	void Awake()
	{
		// GameObject.Find returns only an active object whose name matches exactly, and null
		// otherwise, so each of these names must exist and be active when Awake runs.
		CLights = GameObject.Find ("CautionLight");
		LLight = GameObject.Find ("YellowL");
		RLight = GameObject.Find ("YellowR");
		CarHeadLights1 = GameObject.Find ("Spotlight (1)");
		CarHeadLights2 = GameObject.Find ("Spotlight (2)");
	}

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{

		// Each frame copies the static flags in ConstantClass onto the objects' active state, so a
		// flag set elsewhere shows within a frame.
		CautionLightFunction ();
		IndicatorLightsFunction ();
		HeadLightsFunction ();

	}
		public void CautionLightFunction()
		{
			if (ConstantClass.CautionLights ==true)
			{
				CLights.SetActive(true);
			}
			else if (ConstantClass.CautionLights ==false)
			{
				CLights.SetActive(false);
			}
		}

		public void IndicatorLightsFunction()
		{
			//Left Indicator
			if (ConstantClass.LeftIndicatorLight ==true)
			{
				LLight.SetActive(true);
			}
			else if(ConstantClass.LeftIndicatorLight ==false)
			{
				LLight.SetActive(false);
			}

			//Right Indicator
			if(ConstantClass.RightIndicatorLight ==true)
			{
				RLight.SetActive(true);
			}
			else if (ConstantClass.RightIndicatorLight ==false)
			{
				RLight.SetActive(false);
			}


		}
		 

		public void HeadLightsFunction()
		{

		// The flag pairs handled are both off, only 1 on, and both on; with 1 off and 2 on, no
		// branch runs.
		if (ConstantClass.CarHeadLights1 ==false && ConstantClass.CarHeadLights2 ==false)
		{
			CarHeadLights1.SetActive(false);
			CarHeadLights2.SetActive(false);
		}
		else if (ConstantClass.CarHeadLights1 ==true && ConstantClass.CarHeadLights2 ==false)
		{
			// Headlight 2 is not set here and keeps its current state.
			CarHeadLights1.SetActive(true);
		}
		else if(ConstantClass.CarHeadLights2 ==true && ConstantClass.CarHeadLights1 ==true)
		{
			CarHeadLights1.SetActive(true);
			CarHeadLights2.SetActive(true);
		}

		}
	}
