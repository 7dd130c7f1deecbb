/*
 * Completes the level once the car has stayed in the final parking trigger long enough to fill the
 * image. OnTriggerEnter and OnTriggerExit start and reset the fill. Once the image is full, Update
 * freezes the selected car, spins its matching object, hides the controls and the path, and
 * schedules ShowgameComplete only once through isComplete.
 */
using UnityEngine;
using UnityEngine.UI;
using EVP;
using Holoville.HOTween;

public class Hotelfinallparking : MonoBehaviour
{
	public Image parkingimage;
	private bool Isfinalparking;
	bool isComplete;
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car1com;
	public GameObject car2com;
	public GameObject car3com;
	public GameObject car4com;
	// Use this for initialization
	void Start ()
	{	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (parkingimage.fillAmount < 1f && Isfinalparking == true) {
			parkingimage.fillAmount += Time.deltaTime * 1f;
			}
		// This block runs every frame while the image is full and the car stays inside, so every
		// step here repeats, and only the Invoke is guarded.
		if (parkingimage.fillAmount == 1f && Isfinalparking == true) {
					switch (PlayerPrefs.GetInt ("SelectedBus", 1)) {
					case 1:
					car1.GetComponent<Rigidbody> ().isKinematic = true;
                //Rotation
                        car1com.transform.eulerAngles = new Vector3 (car1com.transform.eulerAngles.x, car1com.transform.eulerAngles.y + 0.5f, car1com.transform.eulerAngles.z);
			break;
					case 2:
					car2.GetComponent<Rigidbody> ().isKinematic = true;
                //Rotation
                        car2com.transform.eulerAngles = new Vector3 (car2com.transform.eulerAngles.x, car2com.transform.eulerAngles.y + 0.5f, car2com.transform.eulerAngles.z);
			break;
					case 3:
					car3.GetComponent<Rigidbody> ().isKinematic = true;
                    //Rotation
                        car3com.transform.eulerAngles = new Vector3 (car3com.transform.eulerAngles.x, car3com.transform.eulerAngles.y + 0.5f, car3com.transform.eulerAngles.z);
			break;
					case 4:
					car4.GetComponent<Rigidbody> ().isKinematic = true;
                //Rotation
                        car4com.transform.eulerAngles = new Vector3 (car4com.transform.eulerAngles.x, car4com.transform.eulerAngles.y + 0.5f, car4com.transform.eulerAngles.z);
			break;
		}			
                FindObjectOfType<GameplayScript>().HideGameButtons();
                // Turns off velocity-based following on the camera controller while the car sits
                // parked.
                FindObjectOfType<VehicleCameraController>().smoothFollowSettings.followVelocity = false;
				parkingimage.enabled = false;
				gameObject.transform.FindChild ("parking path").gameObject.SetActive (false);
		// The completion screen is delayed by one second so the "Level Complete" text shows first.
		// scheduled once only
		if (!isComplete) {
			isComplete = true;
			Invoke ("ShowgameComplete", 1f);
		}
		GameObject.Find("LevelEnd").GetComponent<Text>().text = "Level Complete . . .";
        }
	}
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.GetComponentInChildren<Collider> ().tag.Equals ("sitcar")) {
			parkingimage.enabled = true;
			Isfinalparking = true;
		}
	}

	void OnTriggerExit (Collider other)
	{
		// Leaving the trigger clears Isfinalparking, which stops the per-frame block and the spin
		// with it.
		Isfinalparking = false;
		parkingimage.fillAmount = 0;
		parkingimage.enabled = false;
	}
	public void ShowgameComplete ()
	{
		FindObjectOfType<GameplayScript> ().ShowGameComplete ();
	}
}
