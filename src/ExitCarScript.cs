using UnityEngine;

/// <summary>
/// Behind the exit-car button: the character, and its model, that leaves the car.
/// </summary>
public class ExitCarScript : MonoBehaviour
{
	public GameObject player, playerCom;
}
