/*
 * Drives the menu through the host and checks the controller's fields, the saved preferences and
 * what the frames print. Each test starts with no preference file. Open writes chosen key=value
 * lines before Build, so Start reads them. Run captures console output while frames execute.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class: the tests share PlayerPrefs.txt and run one at a time.
public class MenuTests {
	/// <summary>
	/// xUnit creates a new instance for each test, so every test starts with the file deleted and
	/// each key falls back to its default.
	/// </summary>
	public MenuTests() { File.Delete("PlayerPrefs.txt"); }

	static MainMenuController Open(string prefs = "")
	{
		// The \n separators in prefs become separate lines when the stub's ReadAllLines reads the
		// file back.
		File.WriteAllText("PlayerPrefs.txt", prefs);
		return Host.Build();
	}

	// Runs the lines as frames; returns what they printed and the last state line.
	static string Run(MainMenuController menu, params string[] lines)
	{
		var output = new StringWriter();
		Console.SetOut(output);
		string state = "";
		foreach (string line in lines)
			Assert.DoesNotContain("error", state = Host.Run(menu, line));
		// The captured text holds only what the frames logged, such as Debug.Log or OpenURL lines,
		// because Host.Run returns the state rather than printing it. The last state is appended
		// after that text.
		return output + state;
	}

	[Fact]
	public void OpenAppliesSavedControlsSoundProfileAndCoins()
	{
		// The asserts below read CarControls=1 as tilt, Sound=1 as muted (volume 0) and Gender=1
		// as FemalePic.
		var menu = Open("CarControls=1\nSound=1\nPlayerName=Ann\nGender=1\nCurrency=50");
		Assert.True(menu.Tilt.isOn && !menu.Ui.isOn && menu.SoundOFF.isOn && !menu.SoundON.isOn && AudioListener.volume == 0);
		Assert.True(menu.ProfileDisplayWindow.activeSelf && !menu.CreateProfileBtn.activeSelf);
		Assert.Equal("Ann FemalePic 50 50", $"{menu.NameText.text} {menu.ProfilePic.sprite.name} {menu.coinsText.text} {menu.Track_coinsText.text}");
	}

	[Fact]
	public void NothingSavedGivesUiSoundAndCreateButtonAgainAfterRestart()
	{
		var menu = Host.Build();
		Assert.True(menu.Ui.isOn && !menu.Tilt.isOn && menu.SoundON.isOn && !menu.SoundOFF.isOn && AudioListener.volume == 1);
		// With nothing saved, Start stores "Player". The second Build still shows the create
		// button, so that placeholder counts as no profile.
		Assert.Equal("Player", PlayerPrefs.GetString("PlayerName"));
		menu = Host.Build();
		Assert.True(menu.CreateProfileBtn.activeSelf && !menu.ProfileDisplayWindow.activeSelf);
	}

	[Fact]
	public void CoinsFollowSavedCurrencyEachFrame()
	{
		var menu = Open();
		// The value is set after Start, so only the next frame's Update can show 70.
		// CloseSoundSettings just gives that frame something to run.
		PlayerPrefs.SetInt("Currency", 70);
		Assert.Contains("coinsText=70 Track_coinsText=70", Run(menu, "CloseSoundSettings"));
	}

	[Fact]
	public void ProfileFormSavesShowsAndHandsOnTheName()
	{
		var menu = Open();
		// Saving no name keeps the placeholder, which is no profile yet.
		Run(menu, "CreateProfileBtnclick", "Set_ProfileData");
		Assert.True(menu.CreateProfileBtn.activeSelf && !menu.ProfileDisplayWindow.activeSelf);
		Assert.Contains(" CreateProfileWindow", Run(menu, "CreateProfileBtnclick"));
		Run(menu, "NameInput Ann", "Gender_Female on", "Set_ProfileData");
		Assert.True(!menu.CreateProfileWindow.activeSelf && menu.ProfileDisplayWindow.activeSelf && PlayerPrefs.GetInt("Gender") == 1);
		Assert.Equal("Ann FemalePic Ann", $"{menu.NameText.text} {menu.ProfilePic.sprite.name} {menu.rg_GarageManager.playableVehicles.playerName}");
		Run(menu, "EditProfile");
		Assert.True(menu.CreateProfileWindow.activeSelf && !menu.ProfileDisplayWindow.activeSelf);
		Run(menu, "Cancel");
		Assert.True(!menu.CreateProfileWindow.activeSelf && menu.ProfileDisplayWindow.activeSelf);
		// An empty name field keeps the stored name.
		Assert.Contains("NameText=Ann ProfilePic=MalePic", Run(menu, "EditProfile", "NameInput", "Gender_Male on", "Set_ProfileData"));
	}

	[Fact]
	public void RaceSelectionShowsAdThenMovesBetweenPanels()
	{
		var menu = Open();
		// The ad stub's Debug.Log line lands in the captured output.
		Assert.Contains("ShowStartButtonPressAdd", Run(menu, "SelectionMenu_BtnClick", "TrackSelection"));
		Assert.True(!menu.MenuWindow.activeSelf && menu.SelectionPanel.activeSelf && menu.RacesWindow.activeSelf);
		Run(menu, "TrackSelection_Back", "TrackSelection", "RaceSelection_Ok");
		Assert.False(menu.RacesWindow.activeSelf);
		Run(menu, "SelectionMenu_BackClick");
		Assert.True(menu.MenuWindow.activeSelf && !menu.SelectionPanel.activeSelf);
	}

	[Fact]
	public void SoundSettingsSaveAndSetVolume()
	{
		var menu = Open();
		Assert.Contains("volume=0", Run(menu, "OpenSoundSettings", "SoundOff"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Contains("volume=1", Run(menu, "SoundOn", "OpenSoundSettings", "CloseSoundSettings"));
		Assert.True(PlayerPrefs.GetInt("Sound") == 0 && !menu.SoundControllerWindow.activeSelf);
	}

	[Fact]
	public void ControlsSettingsSave()
	{
		var menu = Open();
		Run(menu, "OpenControls", "TiltControls");
		Assert.Equal(1, PlayerPrefs.GetInt("CarControls"));
		Run(menu, "UIControls", "OpenControls", "CloseControls");
		Assert.True(PlayerPrefs.GetInt("CarControls") == 0 && !menu.ControlsWindow.activeSelf);
	}

	[Fact]
	public void OpenSettingsFlipsTheAnimator()
	{
		var menu = Open();
		// Unset animator flags read false, so the first call shows what OpenSettings sets from a
		// fresh state and the second shows that it alternates.
		Assert.EndsWith("Open=False Close=True", Run(menu, "OpenSettings"));
		Assert.EndsWith("Open=True Close=False", Run(menu, "OpenSettings"));
	}

	[Fact]
	public void OpenURLHandsTheAddressToTheEngine()
	{
		Assert.Contains("OpenURL https://example.org/help", Run(Open(), "OpenURL https://example.org/help"));
	}
}
