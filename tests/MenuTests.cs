/*
 * Checks the menu scripts: the splash timer, the mode buttons, the level selection scene and the
 * quality screen. LevelTests reuses Selection and AssertUnlocked after it completes a level. The
 * quality tests share the static toggles array that Quality fills, so Quality must run before
 * AssertQuality. Frames are run only where a script needs its Start or a delay.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void SplashLoadsMainMenuAfterFourSeconds ()
	{
		Add<splash> ();
		Engine.Frame (0);
		// 3.9 s is not enough and 4.1 s is, so the load falls between the two.
		Engine.Frame (3.9f);
		Assert.Null (Application.loadedLevelName);
		Engine.Frame (0.2f);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ModeButtonsSaveTheModeAndLoadLevelSelection ()
	{
		ModeSelectionScript modes = Add<ModeSelectionScript> ();
		AudioSource click = Add<AudioSource> ("buttonclick");
		// The free, time-trial and arcade buttons save SelectedMode 1, 2 and 3.
		modes.FreeModeClicked ();
		Assert.True (click.isPlaying);
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedMode", 0));
		modes.TimeTrialModeClicked ();
		Assert.Equal (2, PlayerPrefs.GetInt ("SelectedMode", 0));
		modes.ArcadeModeClicked ();
		Assert.Equal (3, PlayerPrefs.GetInt ("SelectedMode", 0));
		modes.backbuttonclicked ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	// four locked level buttons, each with its lock as child 0
	internal static LevelSelectionScript Selection ()
	{
		LevelSelectionScript selection = Script<LevelSelectionScript> ();
		// The loading panel starts hidden so the tests can see the script show it when a scene
		// loads.
		selection.loading.SetActive (false);
		Add<AudioSource> ("buttonclick");
		for (int i = 0; i < 4; i++) {
			Button button = Add<Button> ("level");
			button.interactable = false;
			new GameObject ("lock").transform.SetParent (button.transform);
			selection.levelButton.Add (button);
		}
		return selection;
	}

	internal static void AssertUnlocked (LevelSelectionScript selection, int count)
	{
		for (int i = 0; i < 4; i++) {
			// With count 2, buttons 0 and 1 are clickable with their locks hidden, while buttons 2
			// and 3 stay locked.
			Assert.Equal (i < count, selection.levelButton [i].interactable);
			Assert.Equal (i >= count, selection.levelButton [i].transform.GetChild (0).gameObject.activeSelf);
		}
		// The scene is expected to leave CurrentLevel equal to the number of unlocked levels.
		Assert.Equal (count, PlayerPrefs.GetInt ("CurrentLevel", 0));
	}

	[Fact]
	public void LevelSelectionStartUnlocksTheFirstLevelAndResumesTime ()
	{
		// Time is left stopped, as a fail zone leaves it, and Start must set it back to 1.
		Time.timeScale = 0;
		LevelSelectionScript selection = Selection ();
		Engine.Frame (0);
		Assert.Equal (1, Time.timeScale);
		AssertUnlocked (selection, 1);
	}

	[Fact]
	public void LevelButtonSavesTheLevelAndLoadsBusSelectionAfterAClick ()
	{
		LevelSelectionScript selection = Selection ();
		Engine.Frame (0);
		// Index 2 is the third button, so CurrentLevel becomes 3. The load is not done at 0.05 s
		// but is done by 0.15 s.
		selection.LevelButtonClicked (2);
		Assert.True (GameObject.Find ("buttonclick").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (3, PlayerPrefs.GetInt ("CurrentLevel", 0));
		Engine.Frame (0.05f);
		Assert.False (selection.loading.activeSelf);
		Assert.Null (Application.loadedLevelName);
		Engine.Frame (0.1f);
		Assert.True (selection.loading.activeSelf);
		Assert.Equal ("BusSelection", Application.loadedLevelName);
	}

	[Fact]
	public void SelectClicksAndBackLoadsMainMenu ()
	{
		LevelSelectionScript selection = Selection ();
		selection.SelectButtonClicked ();
		Assert.True (GameObject.Find ("buttonclick").GetComponent<AudioSource> ().isPlaying);
		selection.BackButtonClicked ();
		Assert.True (selection.loading.activeSelf);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	static Toggle[] toggles;

	static chnagequality Quality ()
	{
		chnagequality quality = Add<chnagequality> ();
		toggles = new [] { quality.low = Add<Toggle> (), quality.simple = Add<Toggle> (), quality.high = Add<Toggle> () };
		return quality;
	}

	// only the toggle of the saved code is on and locked
	static void AssertQuality (int code, int level)
	{
		for (int i = 0; i < 3; i++) {
			// The toggles run low, simple, high, so code 1 is index 0. That toggle is on and not
			// clickable, and the others are off and clickable.
			Assert.Equal (i == code - 1, toggles [i].isOn);
			Assert.Equal (i != code - 1, toggles [i].interactable);
		}
		Assert.Equal (level, QualitySettings.GetQualityLevel ());
	}

	/// <summary>
	/// With nothing saved, code 2 and quality level 2 are shown; saved values 1 and 3 give levels 0
	/// and 4.
	/// </summary>
	[Theory]
	[InlineData (0, 2, 2)]
	[InlineData (1, 1, 0)]
	[InlineData (3, 3, 4)]
	public void QualityStartShowsTheSavedQualityAndUnpausesSound (int saved, int code, int level)
	{
		if (saved > 0)
			PlayerPrefs.SetInt ("selectedQuality", saved);
		AudioListener.pause = true;
		Quality ();
		Engine.Frame (0);
		AssertQuality (code, level);
		Assert.False (AudioListener.pause);
	}

	[Fact]
	public void QualityStartLeavesAnUnknownSavedValueAlone ()
	{
		// 7 matches no toggle, so the quality level and every toggle stay as they were.
		PlayerPrefs.SetInt ("selectedQuality", 7);
		QualitySettings.SetQualityLevel (5);
		Quality ();
		Engine.Frame (0);
		Assert.Equal (5, QualitySettings.GetQualityLevel ());
		Assert.All (toggles, t => Assert.True (!t.isOn && t.interactable));
	}

	[Fact]
	public void QualityTogglesSaveAndSetTheLevelAndSoundFlips ()
	{
		chnagequality quality = Quality ();
		quality.lowtoggle ();
		AssertQuality (1, 0);
		Assert.Equal (1, PlayerPrefs.GetInt ("selectedQuality", 0));
		quality.hightoggle ();
		AssertQuality (3, 4);
		Assert.Equal (3, PlayerPrefs.GetInt ("selectedQuality", 0));
		quality.simpletoggle ();
		AssertQuality (2, 2);
		Assert.Equal (2, PlayerPrefs.GetInt ("selectedQuality", 0));
		AudioListener.pause = false;
		// Each call flips AudioListener.pause.
		quality.sound ();
		Assert.True (AudioListener.pause);
		quality.sound ();
		Assert.False (AudioListener.pause);
	}
}
