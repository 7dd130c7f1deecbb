using UnityEngine;

public class ModeSelectionScript : MonoBehaviour
{
    // Use this for initialization
    void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	//free mode activate
	public void FreeModeClicked()
	{
		// Mode values are 1 free, 2 time trial and 3 arcade.
		PlayerPrefs.SetInt ("SelectedMode", 1);
		// The click sound is played after the scene load call, so it comes from the object found
		// in whichever scene is current at that point.
		Application.LoadLevel ("LevelSelection");
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
	}
	//timetrial mode activate
	public void TimeTrialModeClicked()
	{
		PlayerPrefs.SetInt ("SelectedMode", 2);
		Application.LoadLevel ("LevelSelection");
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
	}
	//arcade mode
	public void ArcadeModeClicked()
	{
		PlayerPrefs.SetInt ("SelectedMode", 3);
		Application.LoadLevel ("LevelSelection");
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
	}
	//back to main scene
	public void backbuttonclicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play();
		Application.LoadLevel ("MainMenu");
	}
}
