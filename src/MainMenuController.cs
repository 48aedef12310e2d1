/*
 * Drives the main menu's UI from values stored in PlayerPrefs. Start restores the control-scheme
 * and sound toggles, applies the saved volume, and builds the profile view through init_Profile.
 * init_Profile either offers profile creation or shows the saved name and picture via
 * Get_ProfileData. Button handlers open and close panels and write choices back to the same keys
 * ("CarControls", "Sound", "PlayerName", "Gender"), so later launches restore them. Coin labels
 * are refreshed from "Currency" every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour {
	
	public Text coinsText, Track_coinsText;
	public GameObject CreateProfileBtn, CreateProfileWindow;
	public GameObject NameInput;
	public Text NameText;
	public Image ProfilePic;
	public Sprite MalePic, FemalePic;
	public Toggle Gender_Male, Gender_Female;
	public GameObject ProfileDisplayWindow, SelectionPanel, MenuWindow, RacesWindow, SoundControllerWindow, ControlsWindow;
	public Toggle Tilt, Ui; 	//used for setting the toggle on/off ( 0 == On, 1 == OFF /// 0 == Ui, 1 == Tilt)
	public Toggle SoundON, SoundOFF;
	public GameObject SettingsWindow;
	public RG_GarageManager rg_GarageManager;

    // Use this for initialization
    void Start () {
		// A missing key reads as 0, so the on-screen controls are selected by default; any stored
		// value other than 0 or 1 leaves both toggles as set in the scene.
		if( PlayerPrefs.GetInt("CarControls" , 0) == 0)
		{
			Tilt.isOn = false; 
			Ui.isOn = true;
		}
		else if (PlayerPrefs.GetInt("CarControls" ) == 1)
		{
			Ui.isOn = false;
			Tilt.isOn = true; 
		}
		
		// Only a stored 1 mutes; a missing key or 0 keeps full volume.
		if (PlayerPrefs.GetInt("Sound") == 1) 
		{
			AudioListener.volume = 0;
			SoundON.isOn = false;
			SoundOFF.isOn = true;
			
		}
		else
		{
			AudioListener.volume = 1;	
			SoundON.isOn = true;
			SoundOFF.isOn = false;
		} 
		init_Profile();

		coinsText.text = PlayerPrefs.GetInt("Currency").ToString();
		Track_coinsText.text = PlayerPrefs.GetInt("Currency").ToString();


	}
	
	// Update is called once per frame
	void Update () {
		
		
		// Re-read every frame so coin changes made elsewhere appear without any explicit refresh
		// call.
		coinsText.text = PlayerPrefs.GetInt("Currency").ToString();
		Track_coinsText.text = PlayerPrefs.GetInt("Currency").ToString();

	}
	public void init_Profile()
	{
		// The empty-name case writes the placeholder "Player", so on later calls the next branch
		// handles a player who has not yet made a profile.
		if(PlayerPrefs.GetString("PlayerName") == string.Empty)
		{
			CreateProfileBtn.SetActive(true);
			ProfileDisplayWindow.SetActive(false);
			PlayerPrefs.SetString("PlayerName" , "Player");
			Debug.Log("PlayerPrefs name" + PlayerPrefs.GetString("PlayerName"));
		}
		else if (PlayerPrefs.GetString("PlayerName") == "Player" ) 
		{
			CreateProfileBtn.SetActive(true);
			ProfileDisplayWindow.SetActive(false);
		}
		else
		{
			CreateProfileBtn.SetActive(false);
			ProfileDisplayWindow.SetActive(true);
			Get_ProfileData();
		}
		Debug.Log("PlayerPrefs name" + PlayerPrefs.GetString("PlayerName"));
	}
	public void EndEditString () {



	}

	public void EditProfile()
	{
		CreateProfileWindow.SetActive(true);
		ProfileDisplayWindow.SetActive(false);

	}
	public void Cancel()
	{
		CreateProfileWindow.SetActive(false);
		init_Profile();
	}

	public void CreateProfileBtnclick()
	{
		CreateProfileWindow.SetActive(true);
	}

	public void Get_ProfileData()
	{
		CreateProfileBtn.SetActive(false);
		ProfileDisplayWindow.SetActive(true);
		NameText.text = PlayerPrefs.GetString("PlayerName");


		// A missing Gender key reads as 0 and shows the male picture; any non-zero value shows the
		// female one.
		if(PlayerPrefs.GetInt("Gender") == 0)
			ProfilePic.sprite = MalePic;
		else
			ProfilePic.sprite = FemalePic;

	}

	public void Set_ProfileData()
	{
		// An empty field keeps the previously saved name; if neither gender toggle is on, the
		// stored Gender is left unchanged.
		if(NameInput.GetComponent<InputField>().text != string.Empty)
		{
			PlayerPrefs.SetString("PlayerName",NameInput.GetComponent<InputField>().text);
		}

		if(Gender_Male.isOn)
				PlayerPrefs.SetInt("Gender" , 0);
		else if(Gender_Female.isOn)
				PlayerPrefs.SetInt("Gender" , 1);    

		rg_GarageManager.playableVehicles.playerName =  PlayerPrefs.GetString("PlayerName");

		CreateProfileWindow.SetActive(false);

		// Re-running init_Profile picks the view from the saved name, so saving the name "Player"
		// still shows the create button rather than the profile.
		init_Profile();

	}

	public void SelectionMenu_BtnClick()
	{
		AdInitializer.ShowStartButtonPressAdd();

		MenuWindow.SetActive(false);
		SelectionPanel.SetActive(true);
	}

	public void SelectionMenu_BackClick()
	{
		MenuWindow.SetActive(true);
		SelectionPanel.SetActive(false);
	}

	public void TrackSelection()
	{
		RacesWindow.SetActive(true);
	}

	public void TrackSelection_Back()
	{
		RacesWindow.SetActive(false);
		SelectionPanel.SetActive(true);
	}

	public void RaceSelection_Ok()
	{
		RacesWindow.SetActive(false);
	}

	public void SoundOn()
	{
		// Writes 0 here and 1 in SoundOff, matching the rule Start uses to restore volume on the
		// next launch.
		PlayerPrefs.SetInt("Sound" , 0);
		AudioListener.volume = 1;
		SoundControllerWindow.SetActive(false);
	}
	
	public void SoundOff()
	{
		PlayerPrefs.SetInt("Sound" , 1);
		AudioListener.volume = 0;
		SoundControllerWindow.SetActive(false);
	}
	
	public void UIControls()
	{
		PlayerPrefs.SetInt("CarControls" , 0 );
		ControlsWindow.SetActive(false);
	}
	
	public void TiltControls()
	{
		PlayerPrefs.SetInt("CarControls" , 1 );
		ControlsWindow.SetActive(false);
	}
	
	public void CloseControls()
	{
		ControlsWindow.SetActive(false);
	}
	
	public void CloseSoundSettings()
	{
		SoundControllerWindow.SetActive(false);
	}
	
	
	
	public void OpenControls()
	{
		ControlsWindow.SetActive(true);
	}
	
	
	public void OpenSoundSettings()
	{
		SoundControllerWindow.SetActive(true);
	}

	public void OpenSettings()// use to open and close settings window
	{
		// Each call flips the two Animator bools, keyed on the current "Close" value, so repeated
		// clicks alternate between the open and close states.
		if(SettingsWindow.GetComponent<Animator>().GetBool("Close"))
		{
			SettingsWindow.GetComponent<Animator>().SetBool("Open" , true);
			SettingsWindow.GetComponent<Animator>().SetBool("Close" , false);
		}
		else
		{
			SettingsWindow.GetComponent<Animator>().SetBool("Open" , false);
			SettingsWindow.GetComponent<Animator>().SetBool("Close" , true);
		}
	}

	public void OpenURL(string st)
	{
		Application.OpenURL(st);
	}
}
