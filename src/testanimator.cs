using UnityEngine;

public class testanimator : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Plays at 0.15 times speed, so a 2 second clip lasts about 13.3 seconds.
		gameObject.GetComponent<Animator> ().speed = 0.15f;

	
	}
	

}
