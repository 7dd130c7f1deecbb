using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One barrier pair, where a player hit frees both child rigidbodies and counts toward level
/// completion.
/// </summary>
public class KinameticHandler : MonoBehaviour
{
	//shared by the level's barriers
	static int totalBarriers;
	public Text barriersCount;
	static bool isComplete;
	public int totalbarrierscount;
	// Use this for initialization
	void Start ()
	{
		isComplete = false;
	}

	void Awake ()
	{
		// Reset in Awake rather than in Start, so the count is already zeroed before any trigger
		// can fire.
		totalBarriers = 0;
	}

	//handle 10 barriers position during level.
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag.Equals ("Player")) {
			//call on barrier hit
			SetKinameticFalse ();
			// The tenth hit completes the level, because the count goes 0 to 9 and the hit after
			// that finishes it.
			if (totalBarriers == 9 && !isComplete) {
				isComplete = true;
				GameObject.Find ("LevelEnd").GetComponent<Text> ().text = "Level Complete . . .";
				Invoke ("ShowGameComplete", 1f);
				FindObjectOfType<GameplayScript> ().HideGameButtons ();
			} else {
				totalBarriers++;
				barriersCount.text = totalBarriers.ToString () + " /" + totalbarrierscount.ToString ();
			}
		}
	}
	//call on complete
	public void ShowGameComplete ()
	{
		FindObjectOfType<GameplayScript> ().ShowGameComplete ();
	}
	// enable gravity of barrier
	void SetKinameticFalse ()
	{
		// Expects at least two children, each holding a Rigidbody.
		transform.GetChild (0).transform.GetComponent<Rigidbody> ().isKinematic = false;
		transform.GetChild (1).transform.GetComponent<Rigidbody> ().isKinematic = false;
	}
}
