// stand-in for the vehicle camera of a third-party vehicle package that no registry serves:
// only the settings that the game's scripts set; it follows nothing
using UnityEngine;

namespace EVP
{
	public class VehicleCameraController : MonoBehaviour
	{
		public Transform target;
		public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings ();
	}

	public class SmoothFollowSettings
	{
		public float height;
		public bool followVelocity = true;
	}
}
