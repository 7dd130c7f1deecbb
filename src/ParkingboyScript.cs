/*
 * Runs the hand-over from the player's car to the parking boy. A "parkingboy" object entering the
 * trigger opens the dialogue. Its OK button plays a three-second cutscene with its own camera
 * while keychange swaps the key props at 1.2 seconds. Then parkingboyscripthandler restores the
 * main camera, follows the parking boy, shows the final parking path and points ExitCarScript at
 * him.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class ParkingboyScript : MonoBehaviour
{
	public GameObject fakeparkingboy;
	public GameObject parkingboyoriginal;
	public GameObject myplayer;
	public GameObject parkingboydialouge;
	public GameObject parkingboycamerapivot;
	public GameObject parkingboypath;
	public GameObject finalparkingpath;
	public GameObject parkingboyoriginalcom;
	public GameObject arrow;
	public GameObject parkingcharacters;
	public GameObject parkingcamera;
	public GameObject maincamerahandle;
	public GameObject businessmankey;
	public GameObject valletboykey;
	// Use this for initialization
	void Start ()
	{
	
	}

	//trigger enter condition to activate parking boy dialouge for interation.
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.GetComponentInChildren<Collider> ().tag.Equals ("parkingboy")) {
			parkingboydialouge.SetActive (true);
			print ("parking boy is here");

		}
	}

	//okbutton clicked. handle going from player car to parkinboy then afterwards jumping to vallet boy car.
	public void parkingboyokbuttonclicked ()
	{
		parkingcharacters.SetActive (true);
		StartCoroutine (keychange());
		parkingcamera.SetActive (true);
		parkingboydialouge.SetActive (false);
		fakeparkingboy.SetActive (false);
		myplayer.SetActive (false);
		parkingboypath.SetActive (false);
		arrow.SetActive (false);
		// Both triggers are switched off, so neither the dialogue nor the parking fill can start
		// again during or after the hand-over.
		gameObject.GetComponent<BoxCollider> ().enabled = false;
		FindObjectOfType<HotelParkingScript> ().gameObject.GetComponent<BoxCollider> ().enabled = false;
		maincamerahandle.SetActive (false);
		// The 3 second delay outlasts keychange's 1.2 second wait, so the key swap finishes inside
		// the cutscene.
		Invoke ("parkingboyscripthandler", 3f);
	}

	IEnumerator keychange()
	{
		businessmankey.SetActive (true);
		yield return new WaitForSeconds (1.2f);
		businessmankey.SetActive (false);
		valletboykey.SetActive (true);

	}
	//setting new player camera.
	public void parkingboyscripthandler ()
	{
		parkingcamera.SetActive (false);
		maincamerahandle.SetActive (true);
		parkingcharacters.SetActive (false);
		parkingboyoriginal.SetActive (true);
		FindObjectOfType<EVP.VehicleCameraController> ().target = parkingboycamerapivot.transform;
		finalparkingpath.SetActive (true);
		// ExitCarScript's player and playerCom now refer to the parking boy objects instead of the
		// earlier player.
		FindObjectOfType<ExitCarScript> ().player = parkingboyoriginal;
		FindObjectOfType<ExitCarScript> ().playerCom = parkingboyoriginalcom;
	}
}
