using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class LevelSelectionScript : MonoBehaviour
{
	public GameObject loading;
	public List<Button> levelButton = new List<Button> ();
	int selectedLevel;

	// Use this for initialization
	void Start ()
	{
		Time.timeScale = 1;
		// Defaults to 1 unlocked level, and "CurrentLevel" is 1-based, so it points at the highest
		// unlocked level.
		int unlockedLevels = PlayerPrefs.GetInt ("totalLevels", 1);
		selectedLevel = unlockedLevels - 1;
		PlayerPrefs.SetInt ("CurrentLevel", selectedLevel + 1);
		UnLockLevels (unlockedLevels);
	}

	//display unlock buttons that are unlked in pervious levels.
	public void UnLockLevels (int unlockedLevels)
	{
		// levelButton must hold at least unlockedLevels entries, or indexing throws.
		for (int i = 0; i < unlockedLevels; i++) {
			// Child 0 is switched off for each unlocked button, which makes it the lock overlay.
			levelButton [i].transform.GetChild (0).gameObject.SetActive (false);
			levelButton [i].interactable = true;
		}
	}
	//select level to start
	public void LevelButtonClicked (int level)
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		// level is 0-based from the button, while "CurrentLevel" is stored 1-based.
		PlayerPrefs.SetInt ("CurrentLevel", level + 1);
		// The short delay gives the click sound a moment to start before the scene load begins.
		Invoke ("LoadBusSelection", 0.1f);
	}
	//call on buSelection screen loading
	public void LoadBusSelection ()
	{
		StartCoroutine (LoadBusSelectionAsync ());
	}
	//load asynchronous bus selection scene
	IEnumerator LoadBusSelectionAsync ()
	{
		AsyncOperation operation = SceneManager.LoadSceneAsync ("BusSelection");

		loading.SetActive (true);

		// Keeps the coroutine alive until the scene switch finishes, with the loading panel shown
		// in the meantime.
		while (!operation.isDone) {
			yield return null;
		}

	}
	//select bus
	public void SelectButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
	}
	//back to main menu scene
	public void BackButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		StartCoroutine(LoadMainMenuAsync());
	}
	//load asynchronous main menu scene
	IEnumerator LoadMainMenuAsync()
	{
		AsyncOperation operation = SceneManager.LoadSceneAsync ("MainMenu");

        loading.SetActive (true);

        while (!operation.isDone) {
			yield return null;
		}

	}
}
