using UnityEngine;
using EVP;

public class OffRoundAngle : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	//trigger enter hanlder off round camera angle
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag.Equals ("sitcar")) {

			// Raises the follow camera height when the car enters this zone, and nothing here ever
			// restores it.
			FindObjectOfType<VehicleCameraController> ().smoothFollowSettings.height = 2.81f;
		}
	}
}
