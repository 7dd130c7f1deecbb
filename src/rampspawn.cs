using UnityEngine;

public class rampspawn : MonoBehaviour {

	public GameObject mycar,ramp;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void rampspawnclicked(){

		// Places the ramp 10 units ahead of the car along its facing.
		Vector3 position = mycar.transform.position + (mycar.transform.forward * 10f);

		// Fixed world tilt about Z; the car's heading is ignored.
		Quaternion q = Quaternion.Euler (0f, 0f, 55.5475f);

		Instantiate (ramp,position,q);
	}
}
