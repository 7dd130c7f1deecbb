// stand-in for the ad service, which is not rebuilt: it only logs that an ad was asked for
using UnityEngine;

public class AdmobScript : MonoBehaviour
{
	public static AdmobScript instance;

	void Awake ()
	{
		instance = this;
	}

	public void showInterstitial ()
	{
		Debug.Log ("interstitial asked for");
	}
}
