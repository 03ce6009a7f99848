/*
 * Holds game-wide state in static fields, so any script reads and writes the same values across
 * scenes without needing an instance. Start resets most flags and counters to defaults each time a
 * ConstantClass component starts. Fields that Start leaves alone keep their values across that
 * reset. These include CarSelected, ItemSelected, the LevelNumber fields, the Level_Last_Unlock
 * strings, mytime and every PlayerPrefs key string. That is how a car picked on the selection
 * screen still reaches CarsActivation. The strings ending in PlayerPrefs are lookup keys into
 * saved data, not stored values.
 */
using UnityEngine;

public class ConstantClass : MonoBehaviour {

	public static bool LI;
	public static bool LeftTurn;
	public static bool RI;
	public static bool RightTurn;
    
    public static bool Evening;
    public static bool Night; 
    public static bool RainSnowTransition;
    public static bool CarHeadLights1;
    public static bool CarHeadLights2;
    public static bool Rain;
    public static bool Snow;
    
    public static bool CautionLights;
    public static bool LeftIndicatorLight;
    public static bool RightIndicatorLight;
	public static bool isReversing;


	public static int gameMode;
	public static int ItemSelected;
	/// <summary>
	/// Written by CarSelectionScript.CarPrice when an owned car is in view and read by
	/// CarsActivation.Awake. Start does not reset it.
	/// </summary>
	public static int CarSelected;
    public static int GunSelected;
    public static int UpgradeSelected;


	public static int EnemiesDead;
	
	public static bool ParkingCounter1;
	public static bool ParkingCounter2;
	public static bool ParkingCounter3;
	public static bool ParkingCounter4;
	public static bool hitCheck;
	public static bool hit;
	public static bool firing;
	public static bool C1Stolen;
	public static bool C2Stolen;
	public static bool C3Stolen;
	public static bool C4Stolen;
	public static bool C5Stolen;
	public static bool CheckFlag;


	//Car Values
	public static int CarValue1 = 120000;
	public static int CarValue2 = 200000;
	public static int CarValue3 = 350000;
	public static int CarValue4 = 500000;
	public static int CarValue5 = 750000;
	
	public static bool CarValueZero;

	public static int CarActive;

    public static bool isSuccess;
	
	public static int LevelCount;

    public static int GunValue;
	
	//Adress

	public static string CashPlayerPrefs = "Coin";

	public static string Item0PlayerPrefs = "Locked0";
	public static string Item1PlayerPrefs = "Locked1";
	public static string Item2PlayerPrefs = "Locked2";
    public static string Item3PlayerPrefs = "Locked3";
    public static string Item4PlayerPrefs = "Locked4";
	public static string Item5PlayerPrefs = "Locked5";
	public static string Item6PlayerPrefs = "Locked6";

    /// <summary>
    /// Key for the saved points balance. CarSelectionScript.CarPurchase spends from it and
    /// DistanceCalculator adds 5 per distance step.
    /// </summary>
    public static string PointsPlayerPrefs = "Pointss";

	/// <summary>
	/// Ownership keys for cars 0 to 6, where 0 or a missing key means locked and 1 means owned.
	/// PlayerPrefs looks keys up by exact string, so renaming one makes existing saved ownership
	/// unreachable.
	/// </summary>
	public static string Car0PlayerPrefs = "LockedC0";
	public static string Car1PlayerPrefs = "LockedC1";
	public static string Car2PlayerPrefs = "LockedC2";
	public static string Car3PlayerPrefs = "LockedC3";
	public static string Car4PlayerPrefs = "LockedC4";
	public static string Car5PlayerPrefs = "LockedC5";
	public static string Car6PlayerPrefs = "LockedC6";


    public static string Gun0PlayerPrefs = "Locked00";
    public static string Gun1PlayerPrefs = "Locked11";

    public static string GunU0PlayerPrefs = "LockedU0";
    public static string GunU1PlayerPrefs = "LockedU1";
    public static string GunU2PlayerPrefs = "LockedU2";

    public static string GunU3PlayerPrefs = "LockedU00";
    public static string GunU4PlayerPrefs = "LockedU01";
    public static string GunU5PlayerPrefs = "LockedU02";

	public static string ControlSelected = "Steering";
	public static string DriveTypeSelected = "AWD";


	public static int LevelNumber = 1;
	public static int LevelNumber1 = 1;
	public static int LevelNumber2 = 1;
	public static int LevelNumber3 = 1;

	public static string Level_Last_Unlock = "1";
	public static string Level_Last_Unlock1 = "2";
	public static string Level_Last_Unlock2 = "3";
	public static string Level_Last_Unlock3 = "4";

    public static bool isFail = true;
	public static int Level = 1;

	public static string Car_Last_Unlock = string.Empty;
	public static string Player_Last_Unlock = string.Empty;

	public static int currentUnlockedLevel = 1;

	public static float mytime=2000;

    public static bool GamePlayPopUps;

	public static bool isLevelCompleted;
	public static bool isLevelFailed;

    public static bool isLevelFailedTime;
    public static bool isLevelFailedHealth;
    public static bool isLevelFailedBusted;
    public static bool isLevelFailedBullets;

	public static bool isLevelPaused;

	public static int LevelCompleteCounter = -1;


	public static int LevelCompleteCounterTemp = 0;

	
	public static float senstivity=0.5f;

	


    public static bool isDead;

    public static int enemyHitCount;

	public static int points;
    

	// Use this for initialization
	void Start () {

     

        LI = false;
         LeftTurn = false  ;
         RI =false ;
         RightTurn = false;
        
         Evening = false;
         Night = false; 
         RainSnowTransition = false ;
         CarHeadLights1 = false;
         CarHeadLights2 = false;
         Rain = false;
         Snow = false;
        
         CautionLights = false;
         LeftIndicatorLight = false;
         RightIndicatorLight = false;
		isReversing = false;

        gameMode = 0;
        GunSelected = 0;
        UpgradeSelected = 0;
		
		EnemiesDead = 0;

		 ParkingCounter1 = false;
		 ParkingCounter2 = false;
		 ParkingCounter3 = false;
		 ParkingCounter4 = false;
		 hitCheck = false;

		hit = false;
		firing = false;

		 C1Stolen = false;
		 C2Stolen = false;
		 C3Stolen = false;
		 C4Stolen = false;
		 C5Stolen = false;
	     CheckFlag = false;

		//Car Values
		CarValue1 = 120000;
		CarValue2 = 200000;
		CarValue3 = 350000;
		CarValue4 = 500000;
		CarValue5 = 750000;

		CarValueZero = false;
		
		CarActive=0;

        isSuccess = false;
        // Restored to true, not false, matching its initializer.
        isFail = true;

		LevelCount = 0;
        GunValue = 0;
		Level = 1;

		 Car_Last_Unlock = string.Empty;
		 Player_Last_Unlock = string.Empty;
		currentUnlockedLevel = 1;

        GamePlayPopUps = false;

		isLevelCompleted = false;
        isLevelFailed = false;

        isLevelFailedTime = false;
        isLevelFailedHealth = false;
        isLevelFailedBusted = false;
        isLevelFailedBullets = false;

		
		LevelCompleteCounter = -1;
		LevelCompleteCounterTemp=0;

		isLevelPaused=false;

		senstivity=0.5f;


        isDead = false;

        enemyHitCount = 0;
        points = 0;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
