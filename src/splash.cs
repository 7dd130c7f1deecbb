/*
 * Waits four seconds after start, then loads the MainMenu scene through a coroutine.
 */
using UnityEngine;
using System.Collections;

public class splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (splsh());
		
	}

	IEnumerator splsh(){
		yield return new WaitForSeconds (4.0f);
		Application.LoadLevel ("MainMenu");
	}
	

}
