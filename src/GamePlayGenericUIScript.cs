/*
 * Runs the in-level UI: pause, resume, restart and scene exits, the success and fail panels, and
 * the sounds around them. Pausing shows PausePanel and sets Time.timeScale to 0. Every path that
 * leaves the scene first sets it back to 1, because timeScale is global and outlives a scene load.
 * The level-end methods share one sequence: play the end sound, stop the gameplay music, set the
 * ConstantClass completed or failed flag, show the panel, then show the end-of-level interstitial.
 * Success also runs NextLevelUnlock, fail submits the stored points through gp, and the WithDelay
 * variants freeze time after a coroutine wait.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


	public class GamePlayGenericUIScript : MonoBehaviour {

		//public
		public GameObject gp;

		public GameObject PausePanel;
		public GameObject SuccessPanel;
		public GameObject FailPanel;

		public AudioSource GamePlayMusic;
		public AudioSource LevelFailMusic;
		public AudioSource LevelCompleteMusic;
		public AudioSource ClickSoundEffect;
		public AudioSource PopUpSoundEffect;
		
		public float CoRoutineTimeDelayForSuccess;
		public float CoRoutineTimeDelayForFail;
		
		
		//private

		private static GamePlayGenericUIScript _Instance;
		/// <summary>
		/// Lazy lookup: the first read searches the scene with FindObjectOfType and caches the
		/// result. The test uses Unity's object truth check, so a destroyed cached instance reads
		/// as false and triggers a fresh search. With none in the scene it returns null.
		/// </summary>
		public static GamePlayGenericUIScript Instance
		{
			get
			{
				if(!_Instance)
				{
					_Instance = FindObjectOfType(typeof (GamePlayGenericUIScript)) as GamePlayGenericUIScript;
				}
				
				return _Instance;
			} 
		}
		// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {
		
			// Polled every frame because GetKeyDown is true only on the frame the key goes down.
			ShowPausePanelOnEscapePressed ();

		}

		public void ShowPausePanelOnEscapePressed(){
			
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				PopUpSoundOn();
				GamePlaySoundOff();
				
				
				PausePanel.SetActive(true);
				// A timeScale of 0 stops scaled time, so time-based movement and physics halt
				// while the panel is open; ResumeGameOnButtonPressed sets it back to 1.
				Time.timeScale=0;
				
				
			}
			
		}
			
		/// <summary>
		/// Button version of the Escape path, with an added click sound.
		/// </summary>
		public void ShowPausePanelOnButtonPressed(){
			
			ClickSoundOn();
			PopUpSoundOn();
			GamePlaySoundOff();
			
			PausePanel.SetActive(true);
			Time.timeScale=0;
		
			
		}

		public void ResumeGameOnButtonPressed(){
			ClickSoundOn();
			PopUpSoundOn();
			PausePanel.SetActive(false);
			// Play after GamePlaySoundOff's Stop starts the gameplay music from the beginning, not
			// from where it was paused.
			GamePlaySoundOn();
			Time.timeScale=1;
			
		}


		public void RestartGameOnButtonPressed(){

			ClickSoundOn();
			// Reset before loading, since a scene load does not restore timeScale and a restart
			// from the pause panel would otherwise begin frozen.
			Time.timeScale=1;
			PopUpSoundOn();
			// Reloads the current scene by build index, so every scene object, this one included,
			// starts fresh.
			Application.LoadLevel(Application.loadedLevel);

		}
		
		public void BackToHomeOnButtonPressed(){
			
			ClickSoundOn();
			Time.timeScale=1;
			//play popup
			PopUpSoundOn();
			// The name must match a scene in the build settings for LoadLevel to find it.
			Application.LoadLevel("MainMenu");

		}


		public void BackToLevelSelectionOnPressedNext(){

			ClickSoundOn();
			Time.timeScale=1;
			//play popup
			PopUpSoundOn();
			Application.LoadLevel("LevelSelection");

		}


		/// <summary>
		/// The ButtonClick pair plays the click sound before toggling the object; UIElementsToOn
		/// and UIElementsToOff toggle it silently.
		/// </summary>
		public void UIElementsToOnButtonClick(GameObject gameObj){
			
			ClickSoundOn();
			gameObj.SetActive (true);
		
		}
		
		public void UIElementsToOffButtonClick(GameObject gameObj){
			
			ClickSoundOn();
			gameObj.SetActive (false);
		
		}

		public void UIElementsToOn(GameObject gameObj){
			
			gameObj.SetActive (true);
		
		}
		
		public void UIElementsToOff(GameObject gameObj){
			
			gameObj.SetActive (false);
		
		}

		public void ApplicationQuit(){
			
			Application.Quit ();
		
		}

		
		public void TimeScale0(){
			
			Time.timeScale = 0;
		
		}
		
		public void TimeScale1(){
			
			Time.timeScale = 1;
		
		}



		/// <summary>
		/// Each sound helper checks its AudioSource for null, so any of them can stay unassigned in
		/// the inspector and the call then does nothing.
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

		public void LevelFailSoundOn(){
		
			if(LevelFailMusic!=null){
				LevelFailMusic.Play();
			}
		
		}

		public void LevelCompleteSoundOn(){
			
			if(LevelCompleteMusic!=null){
				LevelCompleteMusic.Play();
			}
			
		}

		public void GamePlaySoundOn(){
			
			if(GamePlayMusic!=null){
				GamePlayMusic.Play();
			}
			
		}
		
		public void GamePlaySoundOff(){
			
			if(GamePlayMusic!=null){
				GamePlayMusic.Stop();
			}
			
		}
		
		/// <summary>
		/// Moves the unlock marker forward by one, only in gameMode 0 and only when the level just
		/// won is the highest unlocked one. Example: stored value 3 and LevelNumber 3 give 4, while
		/// replaying LevelNumber 2 leaves it at 3. PlayerPrefs.Save writes it to disk at once.
		/// </summary>
		public void NextLevelUnlock(){
			//PlayerPrefs
			if(ConstantClass.gameMode==0){
                Debug.Log(ConstantClass.LevelNumber + "  "+ PlayerPrefs.GetInt(ConstantClass.Level_Last_Unlock));
				if(ConstantClass.LevelNumber==PlayerPrefs.GetInt(ConstantClass.Level_Last_Unlock))
				{
                    Debug.Log("UnLocking");
					PlayerPrefs.SetInt(ConstantClass.Level_Last_Unlock,PlayerPrefs.GetInt(ConstantClass.Level_Last_Unlock)+1);
					PlayerPrefs.Save();
				}
			}
		}

		/// <summary>
		/// Without a delay, timeScale is left as it is, so the scene keeps running behind
		/// SuccessPanel.
		/// </summary>
		public void LevelCompleteFunction(){

			Debug.Log ("Success");
			
			LevelCompleteSoundOn();
			GamePlaySoundOff();
			ConstantClass.isLevelCompleted = true;
			SuccessPanel.SetActive (true);
			NextLevelUnlock ();
			Debug.Log ("Gp End Ad");
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		}

		/// <summary>
		/// Submits the total points stored in PlayerPrefs, not a per-level score; gp must carry a
		/// GooglePlugin component for the GetComponent call to succeed.
		/// </summary>
		public void LevelFailFunction(){
			
			Debug.Log ("Fail");
			
			LevelFailSoundOn();
			GamePlaySoundOff();
			
			ConstantClass.isLevelFailed = true;
			FailPanel.SetActive (true);
			Debug.Log ("Gp End Ad");
			MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
			gp.GetComponent<GooglePlugin>().SubmitScore(PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs));
		}
		
		/// <summary>
		/// Same as LevelCompleteFunction, except that after CoRoutineTimeDelayForSuccess seconds
		/// WaitTimeSuccess sets timeScale to 0, so the scene moves behind the panel for that long
		/// and then freezes.
		/// </summary>
		public void LevelCompleteFunctionWithDelay(){
			
			Debug.Log ("Success");
			
			LevelCompleteSoundOn();
			GamePlaySoundOff();
			
			ConstantClass.isLevelCompleted = true;
			SuccessPanel.SetActive (true);
			NextLevelUnlock ();
			StartCoroutine(WaitTimeSuccess(CoRoutineTimeDelayForSuccess));
			Debug.Log ("Gp End Ad");
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		}
		
		public void LevelFailFunctionWithDelay(){
			
			Debug.Log ("Fail");
			
			LevelFailSoundOn();
			GamePlaySoundOff();
			
			ConstantClass.isLevelFailed = true;
			FailPanel.SetActive (true);
			StartCoroutine(WaitTimeFail(CoRoutineTimeDelayForFail));
			Debug.Log ("Gp End Ad");
			MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
			gp.GetComponent<GooglePlugin>().SubmitScore(PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs));
		}

		/// <summary>
		/// Takes the delay as an argument instead of CoRoutineTimeDelayForFail; otherwise it
		/// matches LevelFailFunctionWithDelay.
		/// </summary>
		public void LevelFailFunctionWithDelayCustom(float wait){
			
			Debug.Log ("FailCustom");
			
			LevelFailSoundOn();
			GamePlaySoundOff();
			
			ConstantClass.isLevelFailed = true;
			FailPanel.SetActive (true);
			StartCoroutine(WaitTimeFail(wait));
			Debug.Log ("Gp End Ad");
			MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
			gp.GetComponent<GooglePlugin>().SubmitScore(PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs));
		}
		
		
		/// <summary>
		/// WaitForSeconds counts scaled time, so if timeScale is already 0 the wait does not finish
		/// until time runs again.
		/// </summary>
		IEnumerator WaitTimeFail(float waitTime)
		{
			
			yield return new WaitForSeconds(waitTime); 
		
			Time.timeScale = 0;
			
		}
		
		IEnumerator WaitTimeSuccess(float waitTime)
		{
			
			yield return new WaitForSeconds(waitTime); 
			
			Time.timeScale = 0;
			
		}
		
		
		

		/// <summary>
		/// Loads by build index; LoadLevelNameOnButtonClick does the same by scene name.
		/// </summary>
		public void LoadLevelNoOnButtonClick(int levelNo){
		
			ClickSoundOn();
			Application.LoadLevel(levelNo);
		
		}
		public void LoadLevelNameOnButtonClick(string levelName){
			
			ClickSoundOn();
			Application.LoadLevel(levelName);
			
		}


}
