/*
 * Runs the main menu. On the first menu frame of an app run it signs in through the GooglePlugin.
 * Escape or a button opens an exit confirmation and stops the menu music. The other buttons play a
 * click and then open a link, quit, or load a scene.
 */
using UnityEngine;


public class MainMenuScript : MonoBehaviour {
	
	//public
	public static bool firstTime=true;

	public GooglePlugin Gp;
		private static MainMenuScript _Instance;
	public GameObject ExitPanel;
	
	public AudioSource MainMenuMusic;
	public AudioSource ClickSoundEffect;
	public AudioSource PopUpSoundEffect;
	
	//private
	
	public static MainMenuScript Instance
	{
		get
		{
			if(!_Instance)
			{
				_Instance = FindObjectOfType(typeof (MainMenuScript)) as MainMenuScript;
			}
			
			return _Instance;
		} 
	}
		
	
	// Update is called once per frame
	void Update () {
	
		// firstTime is static, so it survives scene loads: returning to the menu later in the same
		// run does not sign in again.
		if(firstTime)
		{
			Debug.Log("Here");
			Gp.SignIn();
			firstTime=false;
		}
		ShowExitPanelOnEscapePressed ();

	}
	
	void OnEnable(){
	}
	
	public void ShowExitPanelOnEscapePressed(){
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			PopUpSoundOn();
			MainMenuSoundOff();
			//play popup
			ExitPanel.SetActive(true);
			
		}
		
	}

	
	/// <summary>
	/// Opens ExitPanel from a button in the same way as the Escape path.
	/// </summary>
	public void ShowPausePanelOnButtonPressed(){
		
		PopUpSoundOn();
		MainMenuSoundOff();
		//play popup
		ExitPanel.SetActive(true);
		
	}
	
	
	/// <summary>
	/// Opens whatever URL the button passes in, after the click sound.
	/// </summary>
	public void openUrl( string url )
	{
		ClickSoundOn();
		Application.OpenURL( url );
	}
	
	
	
	public void PlayPressed(){
		
		ClickSoundOn();
		Application.LoadLevel("ItemSelection");
	}
	
	
	public void RateUsPressed(){
		
		ClickSoundOn();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.crazy.clown.rooftop.police.escape.game");
		
	}
	
	public void MoreAppsPressed(){
		
		ClickSoundOn();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
		
	}


    /// <summary>
    /// Closing the exit panel restarts the menu music, from the beginning because it was stopped
    /// rather than paused.
    /// </summary>
    public void NoPressed(){
		
		ClickSoundOn();
		ExitPanel.SetActive(false);
		
		
		MainMenuSoundOn ();
		
	}
	
	public void YesPressed(){
		
		ClickSoundOn();
		// Application.Quit is ignored in the editor; on a device it closes the app.
		ApplicationQuit();
	}
	
	

	


//Non-Private Methods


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
	
	public void MainMenuSoundOn(){
		
		if(MainMenuMusic!=null){
			MainMenuMusic.Play();
		}
		
	}
	
	public void MainMenuSoundOff(){
		
		if(MainMenuMusic!=null){
			MainMenuMusic.Stop();
		}
		
	}
	
	public void LoadLevelNoOnButtonClick(int levelNo){
		
		ClickSoundOn();
		Application.LoadLevel(levelNo);
		
	}
	public void LoadLevelNameOnButtonClick(string levelName){
		
		ClickSoundOn();
		Application.LoadLevel(levelName);
		
	}

}
