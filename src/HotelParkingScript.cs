/*
 * Times a car staying in the parking trigger with a fill image, then moves the scene from driving
 * to the parking-boy step. OnTriggerEnter starts the fill, Update advances it and calls
 * PlayerParkingPostionTransform, which on a full image freezes the selected car and swaps the
 * paths and dialogue. OnTriggerExit resets the fill and the path swap, and the dialogue's OK
 * button arms ParkingboyScript.
 */
using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween.Core;
using Holoville.HOTween;
using EVP;

public class HotelParkingScript : MonoBehaviour
{
	public Image parkingimage;
	private bool isparkingtrue;
	public Rigidbody car1;
	public Rigidbody car2;
	public Rigidbody car3;
	public Rigidbody car4;
	public GameObject parkingimageobject;
	public GameObject exitcarbutton;
	public GameObject hotelparkingpath;
	public GameObject hotelparkingobjectivedialouge;
	public GameObject parkingboypath;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Image.fillAmount is clamped to 0..1, so at one unit per second it reaches exactly 1
		// after about a second inside, and this block then stops running.
		if (parkingimage.fillAmount < 1f && isparkingtrue == true) {
			parkingimage.fillAmount += Time.deltaTime * 1f;

				PlayerParkingPostionTransform ();

		}
	}
	//update of park car 
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.GetComponentInChildren<Collider> ().tag.Equals ("sitcar")) {
			parkingimage.enabled = true;
			isparkingtrue = true;
		}
	}

	void OnTriggerExit (Collider other)
	{
		isparkingtrue = false;
		parkingimage.fillAmount = 0;
		parkingimage.enabled = false;
		parkingimageobject.SetActive (true);
		hotelparkingpath.SetActive (true);
		parkingboypath.SetActive (false);
	}
	//call when parking fulfill
	public void PlayerParkingPostionTransform ()
	{

		if (parkingimage.fillAmount == 1f) {
			FindObjectOfType<GameplayScript> ().HideGameButtons ();
			parkingimage.enabled = false;
			// Stored values 1 to 4 pick car1 to car4, and any other value freezes no car.
			switch (PlayerPrefs.GetInt ("SelectedBus", 1)) {
			case 1:
				car1.isKinematic = true;
                    break;
			case 2:
				car2.isKinematic = true;
            break;
			case 3:
				car3.isKinematic = true;
                    break;
			case 4:
				  car4.isKinematic = true;
                    break;
            }
                parkingimageobject.SetActive(false);
			exitcarbutton.SetActive (true);
			hotelparkingpath.SetActive (false);
			parkingboypath.SetActive (true);
			hotelparkingobjectivedialouge.SetActive (true);
		}
	}

	/// <summary>
	/// Enabling the parking boy's BoxCollider lets its OnTriggerEnter open the hand-over dialogue.
	/// </summary>
	public void OKhotelparkingobjectivedialougeclicked ()
	{
		FindObjectOfType<ParkingboyScript> ().arrow.SetActive (true);
		hotelparkingobjectivedialouge.SetActive (false);
		FindObjectOfType<ParkingboyScript> ().gameObject.GetComponent<BoxCollider> ().enabled = true;
	}

}
