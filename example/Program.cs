/*
 * Runs the menu and level 1 with no editor: before each scene it calls Engine.Clear and builds
 * that scene's objects, then runs frames until the scripts record the next scene name, and prints
 * what each step left behind. PlayerPrefs survive Engine.Clear, so SelectedMode, CurrentLevel and
 * totalLevels pass from one scene to the next.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays the engine's part along the route from the splash through level 1 and back to
/// level selection, building each scene's objects in code as the editor would, running frames and
/// delivering the collisions that physics would.
/// </summary>
class Program
{
	static void Main ()
	{
		Engine.Clear ();
		new GameObject ("splash").AddComponent<splash> ();
		Engine.Frame (0);
		while (Application.loadedLevelName != "MainMenu")
			Engine.Frame (0.5f);
		// Engine.Clear never resets Time.time, so every time printed later in Main counts from
		// this same start.
		Console.WriteLine ("splash: " + Application.loadedLevelName + " loaded at " + Time.time + " s");

		Engine.Clear ();
		new GameObject ("buttonclick").AddComponent<AudioSource> ();
		new GameObject ("mode selection").AddComponent<ModeSelectionScript> ().FreeModeClicked ();
		Console.WriteLine ("free mode: SelectedMode " + PlayerPrefs.GetInt ("SelectedMode", 0) + ", " + Application.loadedLevelName + " loaded");

		// Button index 0 saves CurrentLevel 1. The load comes after a short delay, so the loop
		// runs small frames until BusSelection is recorded.
		LevelSelection ().LevelButtonClicked (0);
		while (Application.loadedLevelName != "BusSelection")
			Engine.Frame (0.05f);
		Console.WriteLine ("level 1 clicked: CurrentLevel " + PlayerPrefs.GetInt ("CurrentLevel", 0) + ", " + Application.loadedLevelName + " loaded");

		Engine.Clear ();
		Text levelEnd = new GameObject ("LevelEnd").AddComponent<Text> ();
		GameplayScript gameplay = new GameObject ("canvas").AddComponent<GameplayScript> ();
		gameplay.gameButtons = new GameObject ("game buttons");
		gameplay.gameComplete = new GameObject ("game complete");
		gameplay.gameComplete.SetActive (false);
		// CurrentLevel is 1 and no totalLevels is saved yet, which reads as 1; since 1 < 4,
		// completing the level raises totalLevels to 2.
		gameplay.levelCount = 4;
		Level1Script car = new GameObject ("car").AddComponent<Level1Script> ();
		car.boxCount = new GameObject ("box count").AddComponent<Text> ();
		for (int i = 1; i <= 20; i++) {
			Engine.Frame (0.5f);
			car.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = new GameObject ("box") { tag = "box" } });
			Console.WriteLine ("level 1: box " + i + " hit, count " + car.boxCount.text + ", LevelEnd '" + levelEnd.text + "'");
		}
		float end = Time.time;
		while (!gameplay.gameComplete.activeSelf)
			Engine.Frame (0.1f);
		Console.WriteLine ("level 1: complete panel shown " + (Time.time - end).ToString ("0.0") + " s later, game buttons shown: " + gameplay.gameButtons.activeSelf + ", totalLevels " + PlayerPrefs.GetInt ("totalLevels", 1));

		// This is rebuilt after the level so that its Start reads the raised totalLevels, and it
		// prints 2 of 4 unlocked.
		LevelSelection ();
	}

	// the level selection scene: loading panel, click sound and four locked level buttons
	static LevelSelectionScript LevelSelection ()
	{
		// Each button's child 0 is its lock, which the script hides for unlocked levels. The
		// zero-length frame runs Start before the count is taken.
		Engine.Clear ();
		new GameObject ("buttonclick").AddComponent<AudioSource> ();
		LevelSelectionScript selection = new GameObject ("level selection").AddComponent<LevelSelectionScript> ();
		selection.loading = new GameObject ("loading");
		selection.loading.SetActive (false);
		for (int i = 1; i <= 4; i++) {
			Button button = new GameObject ("level " + i).AddComponent<Button> ();
			button.interactable = false;
			new GameObject ("lock").transform.SetParent (button.transform);
			selection.levelButton.Add (button);
		}
		Engine.Frame (0);
		Console.WriteLine ("level selection: " + selection.levelButton.Count (b => b.interactable) + " of 4 levels unlocked");
		return selection;
	}
}
