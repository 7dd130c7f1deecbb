using UnityEngine;
using System.Timers;

public class Forcescript : MonoBehaviour {

	public bool check;
	public Transform targert;
	public Rigidbody rb;
	// Use this for initialization
	void Start () {
		check = false;
	}

	// FixedUpdate is called once per physics step
	void FixedUpdate () {
		if (check == true) {


			// Applied every physics step while check is set, so the push does not depend on frame rate.
			targert.GetComponent<Rigidbody>().AddForce(transform.forward*6000f , ForceMode.Impulse);
			Debug.Log ("CALLED");
		}
	}
	void OnTriggerEnter(Collider other){
		// Only objects tagged "cubetag" switch the push on or off.
		if(other.gameObject.tag == "cubetag"){
			Debug.Log ("Enter");
			check = true;
		}
	}

	void OnTriggerExit(Collider other){
		if(other.gameObject.tag == "cubetag"){
			Debug.Log ("Exit");
			check = false;
		}
	}
}
