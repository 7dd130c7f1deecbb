using UnityEngine;

/// <summary>
/// On the level's canvas: hides the driving controls and shows the level-complete panel, which
/// unlocks the next level.
/// </summary>
public class GameplayScript : MonoBehaviour
{
	public GameObject gameButtons;
	public GameObject gameComplete;
	public int levelCount;

	//hide driving controls
	public void HideGameButtons ()
	{
		gameButtons.SetActive (false);
	}
	//show complete panel. unlock next level when the highest unlocked one is completed
	public void ShowGameComplete ()
	{
		gameComplete.SetActive (true);
		int currentLevel = PlayerPrefs.GetInt ("CurrentLevel", 1);
		if (currentLevel == PlayerPrefs.GetInt ("totalLevels", 1) && currentLevel < levelCount) {
			PlayerPrefs.SetInt ("totalLevels", currentLevel + 1);
		}
	}
}
