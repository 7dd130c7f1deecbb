/*
 * Restores and changes graphics quality through three UI toggles, storing the choice in
 * PlayerPrefs as 1, 2 or 3 and applying quality level 0, 2 or 4. Start reads the saved choice and
 * each handler writes it; every path turns the chosen toggle on and non-interactable, and the
 * other two off and interactable.
 */
using UnityEngine;
using UnityEngine.UI;

public class chnagequality : MonoBehaviour {

	public Toggle low,simple,high;
	public GameObject myplane;
// Use this for initialization
	void Start () {

		AudioListener.pause = false;
		// A missing key falls back to 2; any other stored value matches no branch, leaving quality
		// and toggles untouched.
		int savedQuality = PlayerPrefs.GetInt ("selectedQuality", 2);
		if (savedQuality == 1) {
			low.isOn = true;
			simple.isOn = false;
			high.isOn = false;
			QualitySettings.SetQualityLevel (0);
			low.interactable = false;
			simple.interactable = true;
			high.interactable = true;
		}
		if (savedQuality == 2) {
			simple.isOn = true;
			low.isOn = false;
			high.isOn = false;
			QualitySettings.SetQualityLevel (2);
			simple.interactable = false;
			low.interactable = true;
			high.interactable = true;
		}
		if (savedQuality == 3) {
			high.isOn = true;
			low.isOn = false;
			simple.isOn = false;
			QualitySettings.SetQualityLevel (4);

			high.interactable = false;
			low.interactable = true;
			simple.interactable = true;
		}
	}

	public void lowtoggle()
	{
		PlayerPrefs.SetInt ("selectedQuality", 1);
		QualitySettings.SetQualityLevel (0);
		low.isOn = true;
		simple.isOn = false;
		high.isOn = false;
		low.interactable = false;
		simple.interactable = true;
		high.interactable = true;
	}

	public void simpletoggle()
	{
		PlayerPrefs.SetInt ("selectedQuality", 2);
		simple.isOn = true;
		low.isOn = false;
		high.isOn = false;
		QualitySettings.SetQualityLevel (2);
		simple.interactable = false;
		low.interactable = true;
		high.interactable = true;
	}

	public void hightoggle()
	{
		PlayerPrefs.SetInt ("selectedQuality", 3);
		high.isOn = true;
		low.isOn = false;
		simple.isOn = false;
		QualitySettings.SetQualityLevel (4);
		high.interactable = false;
		low.interactable = true;
		simple.interactable = true;

	}

	public void sound(){
		// Each call flips the global pause, so two calls restore sound; Start clears it on load.
		AudioListener.pause = !AudioListener.pause;

	}
	
	
}
