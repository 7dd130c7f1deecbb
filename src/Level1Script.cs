using UnityEngine;
using UnityEngine.UI;

public class Level1Script : MonoBehaviour
{
	int totalbox;
	public Text boxCount;
	bool isComplete;
	// Use this for initialization
	void Start ()
	{
		totalbox = 0;
		isComplete = false;
	}

	//update box hit during level. level complete after hiting 20 boxes
	void OnCollisionEnter (Collision other)
	{
		if (other.gameObject.tag.Equals ("box")) {
			// Untagging the box stops the same box from being counted twice.
			other.gameObject.tag = "Untagged";
			// The count runs 0 to 19, and the twentieth box completes the level instead of showing
			// "20 /20".
			if (totalbox == 19 && !isComplete) {
				isComplete = true;
				GameObject.Find ("LevelEnd").GetComponent<Text> ().text = "Level Complete . . .";
				Invoke ("ShowGameComplete", 1f);
				FindObjectOfType<GameplayScript> ().HideGameButtons ();
			} else {
				totalbox++;
				boxCount.text = totalbox + " /20";
			}
		}
	}
	//call on complete
	public void ShowGameComplete ()
	{
		FindObjectOfType<GameplayScript> ().ShowGameComplete ();
	}
}
