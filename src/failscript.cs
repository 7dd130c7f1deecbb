using UnityEngine;

public class failscript : MonoBehaviour {

	public GameObject failimage;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Any collider entering ends the run, with no tag check.
	/// </summary>
	void OnTriggerEnter(Collider other){

		failimage.SetActive (true);
		AdmobScript.instance.showInterstitial ();
		// Freezes scaled time; it stays frozen until something resets it.
		Time.timeScale = 0;

	}
}
