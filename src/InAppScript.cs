/*
 * Turns completed or restored in-app purchases into game effects. While the component is enabled,
 * both purchase events call onSuccess, which adds points or sets the remove-ads flag in
 * PlayerPrefs and saves at once.
 */
using UnityEngine;

public class InAppScript : MonoBehaviour {


	/// <summary>
	/// Matches skuId exactly. Point packs add 5000, 10000, 25000 or 50000 to the stored points, so
	/// 1200 plus the second pack gives 11200. Two ids set the remove-ads flag and destroy the
	/// banner, and any other id changes nothing. name and value are not read.
	/// </summary>
	public void onSuccess( string name, string skuId, float value )
	{
		Debug.Log ("PurchaseHandler.onSuccess: " + skuId);
		
		if (skuId == "gu.cg.cg_1")
		{
			PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs,PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs)+5000);
			PlayerPrefs.Save();
			
		}else if (skuId == "gu.cg.cg_2")
		{
			PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs,PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs)+10000);
			PlayerPrefs.Save();
		
		}else if (skuId == "gu.cg.cg_3")
		{
			PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs,PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs)+25000);
			PlayerPrefs.Save();
		
		}else if (skuId == "gu.cg.cg_4")
		{
			PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs,PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs)+50000);
			PlayerPrefs.Save();
		
		}else if (skuId == "gu.cg.cg_removeads")
		{
			
			PlayerPrefs.SetInt(MoPubAds._RemoveAdPrefs,1);
			PlayerPrefs.Save();
			MoPubAds.destroyBanner();
		}else if (skuId == "android.test.purchased")
		{
			
			PlayerPrefs.SetInt(MoPubAds._RemoveAdPrefs,1);
			PlayerPrefs.Save();
			MoPubAds.destroyBanner();
		}
		

	}
	
	
	// event binding and unbinding
	void OnEnable()
	{
		
		Debug.Log("Events binded");
		
		IAPPlugin.onPurchaseSuccessfullEvent += onSuccess;
		// Restores go through the same handler, so a restored id has the same effect as a new
		// purchase.
		IAPPlugin.onRestorePurchasesEvent+= onSuccess;
		
	}
	
	
	/// <summary>
	/// Unsubscribing matters because the events are static: a handler left attached would still be
	/// called after this object is disabled or destroyed.
	/// </summary>
	void OnDisable()
	{
		
		IAPPlugin.onPurchaseSuccessfullEvent -= onSuccess;
		IAPPlugin.onRestorePurchasesEvent-= onSuccess;
	}
	
}
