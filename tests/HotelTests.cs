/*
 * Checks the hotel scene's three zones in the order they are played: the parking meter at the
 * hotel, the valet who takes the car, and the final parking spot. The constructor builds the level
 * canvas, the exit-car script, the vehicle camera and the three zone scripts. It also adds a car
 * collider tagged sitcar and a hidden, empty meter for each parking zone. Triggers are sent with
 * SendMessage as physics would send them, and Engine.Frame supplies the time that the meters and
 * the cutscene need.
 */
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// the hotel scene: parking trigger, valet trigger and final parking, with their objects
public class HotelTests : SceneTest
{
	GameplayScript gameplay;
	ExitCarScript exit;
	VehicleCameraController camera;
	HotelParkingScript hotel;
	ParkingboyScript valet;
	Hotelfinallparking final;
	Collider car;

	public HotelTests ()
	{
		gameplay = Level ();
		exit = Add<ExitCarScript> ();
		camera = Add<VehicleCameraController> ();
		hotel = Script<HotelParkingScript> ();
		valet = Script<ParkingboyScript> ();
		final = Script<Hotelfinallparking> ();
		car = Add<Collider> ("car", "sitcar");
		hotel.parkingimage = Meter ();
		final.parkingimage = Meter ();
	}

	static Image Meter ()
	{
		Image meter = Add<Image> ("meter");
		meter.fillAmount = 0;
		meter.enabled = false;
		return meter;
	}

	// the car leaves at half a meter, which empties, then comes back and stays 0.6 s
	void Park (MonoBehaviour zone, Image meter)
	{
		// The zero-length frame runs every script's Start before the car enters.
		Engine.Frame (0);
		zone.gameObject.SendMessage ("OnTriggerEnter", car);
		Assert.True (meter.enabled);
		Engine.Frame (0.5f);
		zone.gameObject.SendMessage ("OnTriggerExit", car);
		Assert.Equal (0, meter.fillAmount);
		Assert.False (meter.enabled);
		zone.gameObject.SendMessage ("OnTriggerEnter", car);
		Engine.Frame (0.6f);
	}

	[Fact]
	public void AFullMeterAtTheHotelLocksTheCarAndCallsTheValet ()
	{
		hotel.car1 = Add<Rigidbody> ();
		hotel.car2 = Add<Rigidbody> ();
		hotel.gameObject.AddComponent<BoxCollider> ();
		// The valet's trigger is disabled here so the test can see the OK click switch it on.
		valet.gameObject.AddComponent<BoxCollider> ().enabled = false;
		foreach (GameObject o in new [] { hotel.exitcarbutton, hotel.parkingboypath, hotel.hotelparkingobjectivedialouge, valet.arrow })
			o.SetActive (false);
		// With SelectedBus 2, the test expects car2's body to be locked and car1's left free.
		PlayerPrefs.SetInt ("SelectedBus", 2);
		Park (hotel, hotel.parkingimage);
		Assert.True (hotel.hotelparkingpath.activeSelf);
		// The car has now been back in the zone for 1.2 s. Half a meter took 0.5 s, so the meter
		// filled at 1 s.
		Engine.Frame (0.6f);
		Assert.True (hotel.car2.isKinematic);
		Assert.False (hotel.car1.isKinematic);
		Assert.False (gameplay.gameButtons.activeSelf);
		Assert.False (hotel.parkingimageobject.activeSelf);
		Assert.False (hotel.hotelparkingpath.activeSelf);
		Assert.All (new [] { hotel.exitcarbutton, hotel.parkingboypath, hotel.hotelparkingobjectivedialouge }, o => Assert.True (o.activeSelf));
		hotel.OKhotelparkingobjectivedialougeclicked ();
		Assert.True (valet.arrow.activeSelf);
		Assert.False (hotel.hotelparkingobjectivedialouge.activeSelf);
		Assert.True (valet.GetComponent<BoxCollider> ().enabled);
	}

	[Fact]
	public void TheValetTakesTheKeysAndTheCameraAfterTheCutscene ()
	{
		hotel.gameObject.AddComponent<BoxCollider> ();
		valet.gameObject.AddComponent<BoxCollider> ();
		// Every one starts hidden, so each assert sees the script turn it on.
		GameObject[] turnedOn = { valet.parkingcharacters, valet.parkingcamera, valet.businessmankey, valet.valletboykey, valet.parkingboyoriginal, valet.finalparkingpath, valet.parkingboydialouge };
		foreach (GameObject o in turnedOn)
			o.SetActive (false);
		Engine.Frame (0);
		valet.gameObject.SendMessage ("OnTriggerEnter", Add<Collider> ("boy", "parkingboy"));
		Assert.True (valet.parkingboydialouge.activeSelf);
		valet.parkingboyokbuttonclicked ();
		Assert.True (valet.parkingcharacters.activeSelf && valet.parkingcamera.activeSelf && valet.businessmankey.activeSelf);
		Assert.All (new [] { valet.parkingboydialouge, valet.fakeparkingboy, valet.myplayer, valet.parkingboypath, valet.arrow, valet.maincamerahandle }, o => Assert.False (o.activeSelf));
		Assert.False (valet.GetComponent<BoxCollider> ().enabled || hotel.GetComponent<BoxCollider> ().enabled);
		// At 1.3 s into the cutscene the keys have changed hands. By 3.1 s the cutscene has ended
		// and the main camera, the real valet and the final path are back.
		Engine.Frame (1.3f);
		Assert.False (valet.businessmankey.activeSelf);
		Assert.True (valet.valletboykey.activeSelf && valet.parkingcamera.activeSelf);
		Engine.Frame (1.8f);
		Assert.False (valet.parkingcamera.activeSelf || valet.parkingcharacters.activeSelf);
		Assert.True (valet.maincamerahandle.activeSelf && valet.parkingboyoriginal.activeSelf && valet.finalparkingpath.activeSelf);
		// The vehicle camera and the exit-car script now point at the valet.
		Assert.Same (valet.parkingboycamerapivot.transform, camera.target);
		Assert.Same (valet.parkingboyoriginal, exit.player);
		Assert.Same (valet.parkingboyoriginalcom, exit.playerCom);
	}

	[Fact]
	public void AFullFinalMeterSpinsTheCarAndCompletesTheLevel ()
	{
		final.car1.AddComponent<Rigidbody> ();
		GameObject path = new GameObject ("parking path");
		// The path is made a child of the final zone so the test can check that parking hides it.
		path.transform.SetParent (final.transform);
		Park (final, final.parkingimage);
		Engine.Frame (0.6f);
		Assert.True (final.car1.GetComponent<Rigidbody> ().isKinematic);
		Assert.Equal (0.5f, final.car1com.transform.eulerAngles.y);
		Assert.False (camera.smoothFollowSettings.followVelocity);
		Assert.False (final.parkingimage.enabled || path.activeSelf);
		AssertCompletes (gameplay);
		// The y angle grew from 0.5 to 1.5 while AssertCompletes ran, so the car goes on spinning
		// after it parks.
		Assert.Equal (1.5f, final.car1com.transform.eulerAngles.y);
		// the panel is shown once, though the car stays
		gameplay.gameComplete.SetActive (false);
		// A further 1.1 s with the car still parked must not show the panel again.
		Engine.Frame (1.1f);
		Assert.False (gameplay.gameComplete.activeSelf);
	}
}
