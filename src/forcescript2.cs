using UnityEngine;
using System.Timers;

public class forcescript2 : MonoBehaviour {

	public bool check;
	public Transform targert;
	
	// Use this for initialization
	void Start () {
		check = false;
	}
	
	// FixedUpdate is called once per physics step
	void FixedUpdate () {
		if (check == true) {
			
			
			// Same as the 6000 zone but with a larger impulse per physics step.
			targert.GetComponent<Rigidbody>().AddForce(transform.forward*20000f , ForceMode.Impulse);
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
