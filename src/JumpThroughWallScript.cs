/*
 * Counts Player entries into this trigger and ends the level on the second entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class JumpThroughWallScript : MonoBehaviour
{
	int totalwalls;
	public int totalwallcount;
	bool isComplete;
	public Text totalwallstext;
	// Use this for initialization
	void Start ()
	{
		totalwalls = 0;
		isComplete = false;
	}

	//handle walls passed during level.
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag.Equals ("Player")) {
			// The count starts at 0. The first entry goes to the else branch and shows "1 /N". The
			// second finds totalwalls at 1 and completes. After that, isComplete sends further
			// entries back to counting.
			if (totalwalls == 1 && !isComplete) {
				isComplete = true;
				GameObject.Find ("LevelEnd").GetComponent<Text> ().text = "Level Complete . . .";
				Invoke ("ShowGameComplete", 1f);
				FindObjectOfType<GameplayScript> ().HideGameButtons ();
			} else {
				totalwalls++;
				totalwallstext.text = totalwalls.ToString () + " /" + totalwallcount.ToString ();
			}
			
		}
	}
	//call on complete
	public void ShowGameComplete ()
	{
		FindObjectOfType<GameplayScript> ().ShowGameComplete ();
	}
}
