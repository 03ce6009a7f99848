/*
 * Drives the item selection screen. One item from itemArray is shown at a time, and Left and Right
 * step the index. Each frame the screen shows either a Buy button with its price or the Next
 * button, depending on the item's ownership flag in PlayerPrefs. ItemPrice sets Price1 and records
 * the current item in ConstantClass.ItemSelected when it is owned. ItemPurchase spends the stored
 * points on the current item or opens the Store panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemSelectionScript : MonoBehaviour {
	
	//public
	public GameObject PriceBox;
	public GameObject NextButton;
	public Text PriceTxt;
	public GameObject BuyBtn;
	
	int carLastUnlock=0;
	/// <summary>
	/// Index into itemArray of the current item, starting at 0; it changes only in Left and Right,
	/// always together with itemNumber.
	/// </summary>
	int downNumber=0;
	int upNumber=0;
	/// <summary>
	/// Count of selectable items; LeftRightMain hides the down arrow when downNumber reaches
	/// numberOfItems - 1.
	/// </summary>
	public int numberOfItems;
	/// <summary>
	/// Index used for price and ownership lookups; ItemPrice, ItemPurchaseCheck and ItemPurchase
	/// have branches for 0 to 6 only.
	/// </summary>
	int itemNumber=0;
	
	public GameObject[] itemArray;
	
	public GameObject up;
	public GameObject down;
	
	public GameObject Store;
	
	public AudioSource ItemSelectionMusic;
	public AudioSource ClickSoundEffect;
	public AudioSource PopUpSoundEffect;
	
	//private
	int Price1=200;
	// Use this for initialization
	void Start () {
		
		
		if(PriceTxt!=null){
			PriceTxt.text=Price1.ToString();
		}		
		if(up!=null){
			up.SetActive(false);
		}
		
		// Sets Price1 and the price text for item 0 before the first frame and, if item 0 is
		// owned, sets ConstantClass.ItemSelected.
		ItemPrice();



	}
	
	// Update is called once per frame
	void Update () {
	
		// Both run every frame, so the Buy/Next buttons and the arrows follow ownership and index
		// changes without explicit refresh calls.
		ItemPurchaseCheck();
		LeftRightMain();
	
	}
	
	/// <summary>
	/// Dispatches on the button's tag. ItemPurchaseCheck switches BuyBtn's tag between Buy and
	/// Bought, so an owned item's button no longer reaches ItemPurchase here.
	/// </summary>
	public void ItemSelectionButtonHandler(Button ItemSelectionButton ) 	
	{	
		
		if ( ItemSelectionButton.tag == "Right") 		
		{  
			
			ClickSoundOn();
			Debug.Log ("Right Button Clicked");
			
			Right();
		
		}
		
		if ( ItemSelectionButton.tag == "Left") 		
		{  
			
			ClickSoundOn();
			Debug.Log ("Left Button Clicked");
			
			Left();
		
		}
		
		if ( ItemSelectionButton.tag == "Buy") 		
		{  
			
			Debug.Log ("Buy Button Clicked");
			ClickSoundOn();
			
			
			ItemPurchase();
			
		}
		
		
		
	} 

	/// <summary>
	/// up is hidden on the first item and down on the last (index numberOfItems - 1); between them
	/// both show.
	/// </summary>
	public void LeftRightMain()
	{
		
		if(downNumber==numberOfItems-1){
			down.SetActive(false);
		}else{
			down.SetActive(true);
		}
		
		if(downNumber==0){
			up.SetActive(false);
		}else{
			up.SetActive(true);
		}

	}
	
	/// <summary>
	/// Steps back one item: both counters drop, the price is refreshed for the new index, and the
	/// new slot is shown before the one it replaces is hidden.
	/// </summary>
	public void Left(){
		
		ClickSoundOn();
		Debug.Log ("Left Button Clicked");
		downNumber--;
		itemNumber--;
		ItemPrice();
		Debug.Log (downNumber+"DownNumber");
		itemArray[downNumber].SetActive(true);
		itemArray[downNumber+1].SetActive(false);
		
		
	}
	

	/// <summary>
	/// Mirror of Left: both counters rise, and the previous slot is hidden after the new one is
	/// shown.
	/// </summary>
	public void Right(){
		
		ClickSoundOn();
		Debug.Log ("Right Button Clicked");
		downNumber++;
		itemNumber++;
		ItemPrice();
		Debug.Log (downNumber+" Down Number");
		itemArray[downNumber].SetActive(true);
		itemArray[downNumber-1].SetActive(false);
		
		
	}
	
	/// <summary>
	/// Each condition also tests itemNumber, so only the branch for the current item can match. An
	/// unowned item (flag 0) shows BuyBtn tagged Buy and the price box and hides Next. An owned
	/// item, or an index above 6, falls to the last branch, which shows Next, tags the button
	/// Bought and refreshes the price and selection.
	/// </summary>
	public void ItemPurchaseCheck(){
		
		if(PlayerPrefs.GetInt(ConstantClass.Item0PlayerPrefs)==0 && itemNumber==0)
		{
			BuyBtn.SetActive(true);
			BuyBtn.tag="Buy";
			NextButton.SetActive(false);
			PriceBox.SetActive(true);
		}else if(PlayerPrefs.GetInt(ConstantClass.Item1PlayerPrefs)==0 && itemNumber==1)
		{
			BuyBtn.SetActive(true);
			BuyBtn.tag="Buy";
			NextButton.SetActive(false);
			PriceBox.SetActive(true);
		}else if(PlayerPrefs.GetInt(ConstantClass.Item2PlayerPrefs)==0 && itemNumber==2)
		{
			BuyBtn.SetActive(true);
			BuyBtn.tag="Buy";
			NextButton.SetActive(false);
			PriceBox.SetActive(true);
		}else if(PlayerPrefs.GetInt(ConstantClass.Item3PlayerPrefs)==0 && itemNumber==3)
		{
			BuyBtn.SetActive(true);
			BuyBtn.tag="Buy";
			PriceBox.SetActive(true);
			NextButton.SetActive(false);
		}else if(PlayerPrefs.GetInt(ConstantClass.Item4PlayerPrefs)==0 && itemNumber==4)
		{
			BuyBtn.SetActive(true);
			BuyBtn.tag="Buy";
			PriceBox.SetActive(true);
			NextButton.SetActive(false);
		}else if(PlayerPrefs.GetInt(ConstantClass.Item5PlayerPrefs)==0 && itemNumber==5)
		{
			BuyBtn.SetActive(true);
			BuyBtn.tag="Buy";
			PriceBox.SetActive(true);
			NextButton.SetActive(false);
		}else if(PlayerPrefs.GetInt(ConstantClass.Item6PlayerPrefs)==0 && itemNumber==6)
		{
			BuyBtn.SetActive(true);
			BuyBtn.tag="Buy";
			PriceBox.SetActive(true);
			NextButton.SetActive(false);
		}else
		{
			NextButton.SetActive(true);
			BuyBtn.tag="Bought";
			BuyBtn.SetActive(false);
			PriceBox.SetActive(false);
			ItemPrice();
		}
		
	}
	
	/// <summary>
	/// Price table by index: 200, 5000, 10000, 25000, 30000, 35000, 40000.
	/// ConstantClass.ItemSelected changes only when the item's flag is 1, so browsing past an
	/// unowned item keeps the last owned one selected.
	/// </summary>
	public void ItemPrice(){
		
		if(itemNumber==0)
		{
			Price1=200;
			PriceTxt.text=Price1.ToString();
			if(PlayerPrefs.GetInt(ConstantClass.Item0PlayerPrefs)==1)
			{
				ConstantClass.ItemSelected=0;
			}
		}
		
		if(itemNumber==1)
		{
			Price1=5000;
			PriceTxt.text=Price1.ToString();
			if(PlayerPrefs.GetInt(ConstantClass.Item1PlayerPrefs)==1)
			{
				ConstantClass.ItemSelected=1;
			}

		}	
		
		if(itemNumber==2)
		{
			Price1=10000;
			PriceTxt.text=Price1.ToString();
			if(PlayerPrefs.GetInt(ConstantClass.Item2PlayerPrefs)==1)
			{
				ConstantClass.ItemSelected=2;
			}

		}
		
		if(itemNumber==3)
		{
			Price1=25000;
			PriceTxt.text=Price1.ToString();
			if(PlayerPrefs.GetInt(ConstantClass.Item3PlayerPrefs)==1)
			{
				ConstantClass.ItemSelected=3;
			}

		}
		
		if(itemNumber==4)
		{
			Price1=30000;
			PriceTxt.text=Price1.ToString();
			if(PlayerPrefs.GetInt(ConstantClass.Item4PlayerPrefs)==1)
			{
				ConstantClass.ItemSelected=4;
			}

		}
		
		if(itemNumber==5)
		{
			Price1=35000;
			PriceTxt.text=Price1.ToString();
			if(PlayerPrefs.GetInt(ConstantClass.Item5PlayerPrefs)==1)
			{
				ConstantClass.ItemSelected=5;
			}

		}
		
		if(itemNumber==6)
		{
			Price1=40000;
			PriceTxt.text=Price1.ToString();
			if(PlayerPrefs.GetInt(ConstantClass.Item6PlayerPrefs)==1)
			{
				ConstantClass.ItemSelected=6;
			}
			
		}
		
		
	}
	
	/// <summary>
	/// Relies on Price1 already matching itemNumber, which ItemPrice sets on Start and on each Left
	/// or Right. Points are checked first: with 6000 points, buying item 1 at 5000 leaves 1000 and
	/// sets Item1's flag to 1. The ownership flag is read only when points fall short, and then an
	/// unowned item opens the Store panel.
	/// </summary>
	public void ItemPurchase(){
		
		if(itemNumber==0)
		{
			if(PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs)>=Price1){
				PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs,PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs)-(Price1));
				PlayerPrefs.Save();
				PriceTxt.text=Price1.ToString();
				PlayerPrefs.SetInt(ConstantClass.Item0PlayerPrefs,1);
				PlayerPrefs.Save();
				
				Debug.Log("Unlocked");
			}else if(PlayerPrefs.GetInt(ConstantClass.Item0PlayerPrefs)==0)
			{
				Store.SetActive(true);
			}
			
		}
		
		
		
		if(itemNumber==1)
		{
			if(PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs)>=Price1){
				PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs,PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs)-(Price1));
				PlayerPrefs.Save();
				PriceTxt.text=Price1.ToString();
				PlayerPrefs.SetInt(ConstantClass.Item1PlayerPrefs,1);
				PlayerPrefs.Save();
				Debug.Log("Unlocked");
			}
			else if(PlayerPrefs.GetInt(ConstantClass.Item1PlayerPrefs)==0)
			{
				Store.SetActive(true);
			}
			
		}
		
		if(itemNumber==2)
		{
			if(PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs)>=Price1){	
				PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs,PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs)-(Price1));
				PlayerPrefs.Save();
				PriceTxt.text=Price1.ToString();
				PlayerPrefs.SetInt(ConstantClass.Item2PlayerPrefs,1);
				PlayerPrefs.Save();
				Debug.Log("Unlocked");
			}
			else if(PlayerPrefs.GetInt(ConstantClass.Item2PlayerPrefs)==0)
			{
			Store.SetActive(true);
			}
			
		}
		
		if(itemNumber==3)
		{
			if(PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs)>=Price1){	
				PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs,PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs)-(Price1));
				PlayerPrefs.Save();
				PriceTxt.text=Price1.ToString();
				PlayerPrefs.SetInt(ConstantClass.Item3PlayerPrefs,1);
				PlayerPrefs.Save();
				Debug.Log("Unlocked");
			}
			else if(PlayerPrefs.GetInt(ConstantClass.Item3PlayerPrefs)==0)
			{
				Store.SetActive(true);
				Debug.Log ("Here");
			}
			
		}
		
		
		if(itemNumber==4)
		{
			if(PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs)>=Price1){
				PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs,PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs)-(Price1));
				PlayerPrefs.Save();
				PriceTxt.text=Price1.ToString();
				PlayerPrefs.SetInt(ConstantClass.Item4PlayerPrefs,1);
				PlayerPrefs.Save();
				Debug.Log("Unlocked");
			}
			else if(PlayerPrefs.GetInt(ConstantClass.Item4PlayerPrefs)==0)
			{
				Store.SetActive(true);
			}
			
		}
		
		if(itemNumber==5)
		{
			if(PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs)>=Price1){
				PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs,PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs)-(Price1));
				PlayerPrefs.Save();
				PriceTxt.text=Price1.ToString();
				PlayerPrefs.SetInt(ConstantClass.Item5PlayerPrefs,1);
				PlayerPrefs.Save();
				Debug.Log("Unlocked");
			}else if(PlayerPrefs.GetInt(ConstantClass.Item5PlayerPrefs)==0)
			{
				Store.SetActive(true);
			}
			
		}
		
		if(itemNumber==6)
		{
			if(PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs)>=Price1){
				PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs,PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs)-(Price1));
				PlayerPrefs.Save();
				PriceTxt.text=Price1.ToString();
				PlayerPrefs.SetInt(ConstantClass.Item6PlayerPrefs,1);
				PlayerPrefs.Save();
				Debug.Log("Unlocked");
			}
			else if(PlayerPrefs.GetInt(ConstantClass.Item6PlayerPrefs)==0)
			{
				Store.SetActive(true);
			}
			
		}
	}
	
	
	/// <summary>
	/// The null checks let any AudioSource stay unassigned; the call then does nothing.
	/// </summary>
	public void ClickSoundOn(){
		
		if(ClickSoundEffect!=null){
			ClickSoundEffect.Play();
		}
		
	}
	
	public void PopUpSoundOn(){
		
		if(PopUpSoundEffect!=null){
			PopUpSoundEffect.Play();
		}
		
	}
	
	public void ItemSelectionSoundOn(){
		
		if(ItemSelectionMusic!=null){
			ItemSelectionMusic.Play();
		}
		
	}
	
	public void MainMenuSoundOff(){
		
		if(ItemSelectionMusic!=null){
			ItemSelectionMusic.Stop();
		}
		
	}
	
	/// <summary>
	/// Both scene names must match scenes in the build settings.
	/// </summary>
	public void BackPressed(){
		
		ClickSoundOn();
		Application.LoadLevel("MainMenu");
		
	}
	
	public void NextPressed(){
		
		ClickSoundOn();
		Application.LoadLevel("GamePlay");
		
	}
	
	
	
	public void UIElementsToOnButtonClick(GameObject gameObj){
		
		ClickSoundOn();
		gameObj.SetActive (true);
		
	}
	
	public void UIElementsToOffButtonClick(GameObject gameObj){
		
		ClickSoundOn();
		gameObj.SetActive (false);
		
	}
	 
}
