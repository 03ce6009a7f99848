/*
 * Runs a car selection screen. The arrow handlers step an index through carArray and show one car
 * at a time, and the price, the spec bars and the buy or next controls follow that index.
 * Ownership is saved in PlayerPrefs under ConstantClass.Car0PlayerPrefs to Car6PlayerPrefs, where
 * 0 or a missing key means locked and 1 means owned. The points balance is saved under
 * ConstantClass.PointsPlayerPrefs. Update rebuilds the arrow visibility and the locked or owned
 * layout from saved data every frame. Buying goes from CarsSelectionButtonHandler to CarPurchase,
 * which spends Price1 as CarPrice last set it.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSelectionScript : MonoBehaviour
{

    /// <summary>
    /// Shown together with BuyBtn only while the car in view is locked.
    /// </summary>
    public GameObject PriceBox;
    /// <summary>
    /// Shown when the car in view is owned, and also when carNumber is outside 0 to 6, because no
    /// locked branch matches then.
    /// </summary>
    public GameObject NextButton;
    public Text PriceTxt;
    public GameObject BuyBtn;
    private int carLastUnlock;

    /// <summary>
    /// Starts at 200, car 0's price, because carNumber starts at 0. After that it holds whatever
    /// CarPrice last set, and CarPurchase spends exactly this value.
    /// </summary>
    private int Price1 = 200;


    /// <summary>
    /// Played by ButtonClick for each of the three handled button tags, so it must be assigned
    /// before any of those buttons is pressed.
    /// </summary>
    public AudioSource ClickSound;




    /// <summary>
    /// Index into carArray. Left and Right move it in lockstep with carNumber, so both always hold
    /// the same value.
    /// </summary>
    private int downNumber;
    private int upNumber;


    /// <summary>
    /// Count of browsable cars. LeftRightMain hides the down object at numberOfcar - 1, which keeps
    /// Right from indexing past carArray, so this must not exceed carArray.Length.
    /// </summary>
    public int numberOfcar;


    /// <summary>
    /// Chooses the price, the spec values and the ownership key. Only the values 0 to 6 have
    /// branches in CarPurchaseCheck, CarSpecs, CarPrice and CarPurchase.
    /// </summary>
    private int carNumber;

    // displays the cars
    public GameObject[] carArray;


    // both buttons
    public GameObject up;
    public GameObject down;
    public GameObject Store;

    /// <summary>
    /// Three UI objects whose Image fillAmount draws one bar each. Each SpecsImagesFillAmount array
    /// gives the three bar values for one car, and Unity clamps fillAmount to 0 to 1.
    /// </summary>
    public GameObject[] SpecsImages = new GameObject[3];
    public float[] SpecsImagesFillAmount1 = new float[3];
    public float[] SpecsImagesFillAmount2 = new float[3];
    public float[] SpecsImagesFillAmount3 = new float[3];
    public float[] SpecsImagesFillAmount4 = new float[3];
    public float[] SpecsImagesFillAmount5 = new float[3];
    public float[] SpecsImagesFillAmount6 = new float[3];
    public float[] SpecsImagesFillAmount7 = new float[3];

    /// <summary>
    /// Sets up the view for index 0. The up object is hidden at once, before LeftRightMain would do
    /// it on the first Update.
    /// </summary>
    void Start()
    {
        SelectionAd();

        if (PriceTxt != null)
        {
            PriceTxt.text = Price1.ToString();
        }
      
        if (up != null)
        {
            up.SetActive(false);
        }
        // Fills the bars for car 0 so they are correct before any arrow is pressed.
        CarSpecs();
    }

    void Update()
    {
        // Runs before LeftRightMain each frame. A purchase therefore shows up in the layout, and
        // in ConstantClass.CarSelected, on the next frame without any event.
        CarPurchaseCheck();

        LeftRightMain();

    }

    /// <summary>
    /// UI Button Event Listener
    /// </summary>
    /// <param name="CarSelectionButton"></param>
    public void CarsSelectionButtonHandler(Button CarSelectionButton)
    {
        // The button's tag picks the action. CarPurchaseCheck sets BuyBtn's tag to Buy only for a
        // locked car and to Bought otherwise, and Bought matches none of these branches.
        if (CarSelectionButton.tag == "Right")
        {
            ButtonClick();
            Debug.Log("Right Button Clicked");
            Right();
        }

        if (CarSelectionButton.tag == "Left")
        {
            ButtonClick();
            Debug.Log("Left Button Clicked");
            Left();
        }
        if (CarSelectionButton.tag == "Buy")
        {
            Debug.Log("Buy Button Clicked");

            ButtonClick();
            CarPurchase();
        }
    }


    void Awake()
    {
       
    }
    void fadein()
    {
        fadeout();

    }

    void fadeout()
    {

    }
    void ButtonClick()
    {
        ClickSound.Play();

    }


    /// <summary>
    /// Selection AD
    /// </summary>
    public void SelectionAd()
    {



    }

    public void LeftRightMain()
    {
        // Example with numberOfcar 7: at index 6 the down object hides, at index 0 the up object
        // hides, and from 1 to 5 both show. Hiding them is what keeps Left and Right inside
        // carArray.
        if (downNumber == numberOfcar - 1)
        {
            down.SetActive(false);
        }
        else
        {
            down.SetActive(true);
        }

        if (downNumber == 0)
        {
            up.SetActive(false);
        }
        else
        {
            up.SetActive(true);
        }
    }

    /// <summary>
    /// Decrements both indices first, so CarPrice and CarSpecs already read the new car. It then
    /// shows carArray at the new index and hides the one after it, which was the car in view.
    /// </summary>
    public void Left()
    {

        Debug.Log("Left Button Clicked");
        downNumber -= 1;
        carNumber -= 1;
        CarPrice();
        CarSpecs();

        Debug.Log(downNumber + "DownNumber");
        carArray[downNumber].SetActive(true);
        carArray[downNumber + 1].SetActive(false);
    }

    /// <summary>
    /// Mirror of Left. It increments both indices, refreshes the price and specs, then shows the
    /// new car and hides the previous one.
    /// </summary>
    public void Right()
    {
        Debug.Log("Right Button Clicked");
        downNumber += 1;
        carNumber += 1;
        CarPrice();
        CarSpecs();

        Debug.Log(downNumber + " Down Number");
        carArray[downNumber].SetActive(true);
        carArray[downNumber - 1].SetActive(false);
    }

    /// <summary>
    /// Each branch needs the saved flag to be 0 and carNumber to match, so at most the branch for
    /// the car in view can fire. It then shows the buy layout with PriceBox and tags BuyBtn as Buy.
    /// </summary>
    public void CarPurchaseCheck()
    {
        if (PlayerPrefs.GetInt(ConstantClass.Car0PlayerPrefs) == 0 && carNumber == 0)
        {
            BuyBtn.SetActive(true);
            BuyBtn.tag = "Buy";
            NextButton.SetActive(false);
            PriceBox.SetActive(true);
        }
        else if (PlayerPrefs.GetInt(ConstantClass.Car1PlayerPrefs) == 0 && carNumber == 1)
        {
            BuyBtn.SetActive(true);
            BuyBtn.tag = "Buy";
            NextButton.SetActive(false);
            PriceBox.SetActive(true);
        }
        else if (PlayerPrefs.GetInt(ConstantClass.Car2PlayerPrefs) == 0 && carNumber == 2)
        {
            BuyBtn.SetActive(true);
            BuyBtn.tag = "Buy";
            NextButton.SetActive(false);
            PriceBox.SetActive(true);
        }
        else if (PlayerPrefs.GetInt(ConstantClass.Car3PlayerPrefs) == 0 && carNumber == 3)
        {
            BuyBtn.SetActive(true);
            BuyBtn.tag = "Buy";
            PriceBox.SetActive(true);
            NextButton.SetActive(false);
        }
        else if (PlayerPrefs.GetInt(ConstantClass.Car4PlayerPrefs) == 0 && carNumber == 4)
        {
            BuyBtn.SetActive(true);
            BuyBtn.tag = "Buy";
            PriceBox.SetActive(true);
            NextButton.SetActive(false);
        }
        else if (PlayerPrefs.GetInt(ConstantClass.Car5PlayerPrefs) == 0 && carNumber == 5)
        {
            BuyBtn.SetActive(true);
            BuyBtn.tag = "Buy";
            PriceBox.SetActive(true);
            NextButton.SetActive(false);
        }
        else if (PlayerPrefs.GetInt(ConstantClass.Car6PlayerPrefs) == 0 && carNumber == 6)
        {
            BuyBtn.SetActive(true);
            BuyBtn.tag = "Buy";
            PriceBox.SetActive(true);
            NextButton.SetActive(false);
        }
        else
        {
            // Reached for an owned car, or for an index outside 0 to 6. The next control replaces
            // the buy layout and BuyBtn is retagged Bought.
            NextButton.SetActive(true);
            BuyBtn.tag = "Bought";
            BuyBtn.SetActive(false);
            PriceBox.SetActive(false);
            // Runs every frame while an owned car is in view, so ConstantClass.CarSelected picks
            // up a car in the frame after its purchase.
            CarPrice();
        }
    }

    /// <summary>
    /// Car n reads SpecsImagesFillAmount(n + 1).
    /// </summary>
    public void CarSpecs()
    {
        // Car n reads array n + 1, for example carNumber 3 reads SpecsImagesFillAmount4. An index
        // outside 0 to 6 leaves the bars as they were.
        if (carNumber == 0)
        {
            SpecsImages[0].GetComponent<Image>().fillAmount = SpecsImagesFillAmount1[0];
            SpecsImages[1].GetComponent<Image>().fillAmount = SpecsImagesFillAmount1[1];
            SpecsImages[2].GetComponent<Image>().fillAmount = SpecsImagesFillAmount1[2];
        }
        if (carNumber == 1)
        {
            SpecsImages[0].GetComponent<Image>().fillAmount = SpecsImagesFillAmount2[0];
            SpecsImages[1].GetComponent<Image>().fillAmount = SpecsImagesFillAmount2[1];
            SpecsImages[2].GetComponent<Image>().fillAmount = SpecsImagesFillAmount2[2];
        }
        if (carNumber == 2)
        {
            SpecsImages[0].GetComponent<Image>().fillAmount = SpecsImagesFillAmount3[0];
            SpecsImages[1].GetComponent<Image>().fillAmount = SpecsImagesFillAmount3[1];
            SpecsImages[2].GetComponent<Image>().fillAmount = SpecsImagesFillAmount3[2];
        }
        if (carNumber == 3)
        {
            SpecsImages[0].GetComponent<Image>().fillAmount = SpecsImagesFillAmount4[0];
            SpecsImages[1].GetComponent<Image>().fillAmount = SpecsImagesFillAmount4[1];
            SpecsImages[2].GetComponent<Image>().fillAmount = SpecsImagesFillAmount4[2];
        }
        if (carNumber == 4)
        {
            SpecsImages[0].GetComponent<Image>().fillAmount = SpecsImagesFillAmount5[0];
            SpecsImages[1].GetComponent<Image>().fillAmount = SpecsImagesFillAmount5[1];
            SpecsImages[2].GetComponent<Image>().fillAmount = SpecsImagesFillAmount5[2];
        }
        if (carNumber == 5)
        {
            SpecsImages[0].GetComponent<Image>().fillAmount = SpecsImagesFillAmount6[0];
            SpecsImages[1].GetComponent<Image>().fillAmount = SpecsImagesFillAmount6[1];
            SpecsImages[2].GetComponent<Image>().fillAmount = SpecsImagesFillAmount6[2];
        }
        if (carNumber == 6)
        {
            SpecsImages[0].GetComponent<Image>().fillAmount = SpecsImagesFillAmount7[0];
            SpecsImages[1].GetComponent<Image>().fillAmount = SpecsImagesFillAmount7[1];
            SpecsImages[2].GetComponent<Image>().fillAmount = SpecsImagesFillAmount7[2];
        }
    }



    /// <summary>
    /// The prices for cars 0 to 6 are 200, 5000, 10000, 25000, 30000, 35000 and 40000. CarSelected
    /// is written only when the car's flag is 1, so browsing onto a locked car keeps the last owned
    /// car viewed as the selection.
    /// </summary>
    public void CarPrice()
    {
        if (carNumber == 0)
        {
            Price1 = 200;
            PriceTxt.text = Price1.ToString();
        

            if (PlayerPrefs.GetInt(ConstantClass.Car0PlayerPrefs) == 1)
            {

                ConstantClass.CarSelected = 0;

            }
        }
        if (carNumber == 1)
        {
            Price1 = 5000;
            PriceTxt.text = Price1.ToString();
           

            if (PlayerPrefs.GetInt(ConstantClass.Car1PlayerPrefs) == 1)
            {
       
                ConstantClass.CarSelected = 1;
            }
        }
        if (carNumber == 2)
        {
            Price1 = 10000;
            PriceTxt.text = Price1.ToString();
            


            if (PlayerPrefs.GetInt(ConstantClass.Car2PlayerPrefs) == 1)
            {
         
                ConstantClass.CarSelected = 2;
            }
        }
        if (carNumber == 3)
        {
            Price1 = 25000;
            PriceTxt.text = Price1.ToString();
           


            if (PlayerPrefs.GetInt(ConstantClass.Car3PlayerPrefs) == 1)
            {
           
                ConstantClass.CarSelected = 3;
            }
        }
        if (carNumber == 4)
        {
            Price1 = 30000;
            PriceTxt.text = Price1.ToString();
            



            if (PlayerPrefs.GetInt(ConstantClass.Car4PlayerPrefs) == 1)
            {
        
                ConstantClass.CarSelected = 4;
            }
        }
        if (carNumber == 5)
        {
            Price1 = 35000;
            PriceTxt.text = Price1.ToString();
            
            if (PlayerPrefs.GetInt(ConstantClass.Car5PlayerPrefs) == 1)
            {
             
                ConstantClass.CarSelected = 5;
            }
        }

        if (carNumber == 6)
        {
            Price1 = 40000;
            PriceTxt.text = Price1.ToString();
     

            if (PlayerPrefs.GetInt(ConstantClass.Car6PlayerPrefs) == 1)
            {
       
                ConstantClass.CarSelected = 6;
            }
        }



    }
    /// <summary>
    /// Example: carNumber 3 with Price1 25000 and a balance of 30000 leaves a balance of 5000 and
    /// sets LockedC3 to 1. With a balance of 20000 nothing is spent, and Store opens because the
    /// car is still locked.
    /// </summary>
    public void CarPurchase()
    {
        if (carNumber == 0)
        {
            if (PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) >= Price1)
            {
                // The balance is reduced and saved before the ownership flag is written and saved.
                PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) - Price1);
                PlayerPrefs.Save();
                
                PriceTxt.text = Price1.ToString();
                PlayerPrefs.SetInt(ConstantClass.Car0PlayerPrefs, 1);
                PlayerPrefs.Save();

                Debug.Log("Unlocked");
            }
            else
            {
                // Store opens only when the car is still locked. An owned car's button is normally
                // tagged Bought and hidden, so it does not reach this point.
                if (PlayerPrefs.GetInt(ConstantClass.Car0PlayerPrefs) == 0)
                {
                    Store.SetActive(true);
                }
            }
        }

        if (carNumber == 1)
        {
            if (PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) >= Price1)
            {
                PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) - Price1);
                PlayerPrefs.Save();
               
                
                PriceTxt.text = Price1.ToString();
                PlayerPrefs.SetInt(ConstantClass.Car1PlayerPrefs, 1);
                PlayerPrefs.Save();

                Debug.Log("Unlocked");
            }
            else
            {
                if (PlayerPrefs.GetInt(ConstantClass.Car1PlayerPrefs) == 0)
                {
                    Store.SetActive(true);
                }
            }
        }
        if (carNumber == 2)
        {
            if (PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) >= Price1)
            {
                PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) - Price1);
                PlayerPrefs.Save();
               
               
                PriceTxt.text = Price1.ToString();
                PlayerPrefs.SetInt(ConstantClass.Car2PlayerPrefs, 1);
                PlayerPrefs.Save();

                Debug.Log("Unlocked");
            }
            else
            {
                if (PlayerPrefs.GetInt(ConstantClass.Car2PlayerPrefs) == 0)
                {
                    Store.SetActive(true);
                }
            }
        }
        if (carNumber == 3)
        {
            if (PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) >= Price1)
            {
                PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) - Price1);
                PlayerPrefs.Save();
               
                PriceTxt.text = Price1.ToString();
                PlayerPrefs.SetInt(ConstantClass.Car3PlayerPrefs, 1);
                PlayerPrefs.Save();

                Debug.Log("Unlocked");
            }
            else
            {
                if (PlayerPrefs.GetInt(ConstantClass.Car3PlayerPrefs) == 0)
                {
                    Store.SetActive(true);
                    Debug.Log("Here");
                }
            }
        }
        if (carNumber == 4)
        {
            if (PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) >= Price1)
            {
                PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) - Price1);
                PlayerPrefs.Save();
               
           
                PriceTxt.text = Price1.ToString();
                PlayerPrefs.SetInt(ConstantClass.Car4PlayerPrefs, 1);
                PlayerPrefs.Save();

                Debug.Log("Unlocked");
            }
            else
            {
                if (PlayerPrefs.GetInt(ConstantClass.Car4PlayerPrefs) == 0)
                {
                    Store.SetActive(true);
                }
            }
        }
        if (carNumber == 5)
        {
            if (PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) >= Price1)
            {
                PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) - Price1);
                PlayerPrefs.Save();
              
                PriceTxt.text = Price1.ToString();
                PlayerPrefs.SetInt(ConstantClass.Car5PlayerPrefs, 1);
                PlayerPrefs.Save();

                Debug.Log("Unlocked");
            }
            else
            {
                if (PlayerPrefs.GetInt(ConstantClass.Car5PlayerPrefs) == 0)
                {
                    Store.SetActive(true);
                }
            }
        }
        if (carNumber == 6)
        {
            if (PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) >= Price1)
            {
                PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) - Price1);
                PlayerPrefs.Save();


             
                PriceTxt.text = Price1.ToString();
                PlayerPrefs.SetInt(ConstantClass.Car6PlayerPrefs, 1);
                PlayerPrefs.Save();

                Debug.Log("Unlocked");
            }
            else
            {
                if (PlayerPrefs.GetInt(ConstantClass.Car6PlayerPrefs) == 0)
                {
                    Store.SetActive(true);
                }
            }
        }

    }

  




}
