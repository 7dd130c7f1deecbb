/*
 * Checks the level scripts one at a time. Each test builds only the objects a script uses,
 * delivers collisions and triggers with SendMessage as physics would, and calls Engine.Frame to
 * pass time. The counting levels are driven to their last box, barrier or wall and checked with
 * AssertCompletes. AssertPushes runs the same timeline for both force zones. The other tests check
 * single effects: the fail zone, the ramp, the orbit camera, the camera height and the animator
 * speed.
 */
using System;
using System.IO;
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
	[Fact]
	public void TwentyBoxesCompleteTheBoxLevel ()
	{
		GameplayScript gameplay = Level ();
		Level1Script car = Add<Level1Script> ("car");
		car.boxCount = Add<Text> ();
		Engine.Frame (0);
		// An untagged wall is not counted, so the count text is still unset.
		car.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = new GameObject ("wall") });
		Assert.Null (car.boxCount.text);
		GameObject box = null;
		for (int i = 0; i < 19; i++) {
			box = new GameObject ("box") { tag = "box" };
			car.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = box });
		}
		// The last box is sent again and not counted twice, so 19 distinct boxes give 19 /20.
		car.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = box });
		Assert.Equal ("19 /20", car.boxCount.text);
		Assert.True (gameplay.gameButtons.activeSelf);
		car.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = new GameObject ("box") { tag = "box" } });
		AssertCompletes (gameplay);
	}

	[Fact]
	public void CompletingTheHighestLevelUnlocksTheNextUpToTheLast ()
	{
		GameplayScript gameplay = Level ();
		gameplay.levelCount = 2;
		PlayerPrefs.SetInt ("CurrentLevel", 1);
		// CurrentLevel 1 equals totalLevels, which is unset and reads as 1, and 1 < 2, so
		// totalLevels becomes 2.
		gameplay.ShowGameComplete ();
		Assert.Equal (2, PlayerPrefs.GetInt ("totalLevels", 1));
		// Here CurrentLevel 1 no longer equals totalLevels 2, and in the call after it
		// CurrentLevel 2 fails 2 < levelCount, so both calls leave 2.
		gameplay.ShowGameComplete ();
		PlayerPrefs.SetInt ("CurrentLevel", 2);
		gameplay.ShowGameComplete ();
		Assert.Equal (2, PlayerPrefs.GetInt ("totalLevels", 1));
		// A fresh selection scene reads the saved progress and unlocks two buttons.
		Engine.Clear ();
		LevelSelectionScript selection = MenuTests.Selection ();
		Engine.Frame (0);
		MenuTests.AssertUnlocked (selection, 2);
	}

	[Fact]
	public void TenBarriersHitByThePlayerCompleteTheBarrierLevel ()
	{
		GameplayScript gameplay = Level ();
		Text count = Add<Text> ();
		Collider player = Add<Collider> ("player", "Player");
		KinameticHandler[] barriers = new KinameticHandler[10];
		for (int i = 0; i < 10; i++) {
			barriers [i] = Add<KinameticHandler> ("barrier");
			barriers [i].barriersCount = count;
			barriers [i].totalbarrierscount = 10;
			for (int j = 0; j < 2; j++)
				Add<Rigidbody> ("half").transform.SetParent (barriers [i].transform);
			// Only the first half is held kinematic, so the asserts can see a hit set it free.
			barriers [i].transform.GetChild (0).GetComponent<Rigidbody> ().isKinematic = true;
		}
		Engine.Frame (0);
		// A collider not tagged Player leaves the barrier untouched.
		barriers [0].gameObject.SendMessage ("OnTriggerEnter", Add<Collider> ("car"));
		Assert.True (barriers [0].transform.GetChild (0).GetComponent<Rigidbody> ().isKinematic);
		for (int i = 0; i < 9; i++)
			barriers [i].gameObject.SendMessage ("OnTriggerEnter", player);
		Assert.Equal ("9 /10", count.text);
		Assert.False (barriers [8].transform.GetChild (0).GetComponent<Rigidbody> ().isKinematic);
		Assert.Equal ("Player", player.tag);
		barriers [9].gameObject.SendMessage ("OnTriggerEnter", player);
		AssertCompletes (gameplay);
		// a later hit does not complete the level again
		gameplay.gameComplete.SetActive (false);
		barriers [0].gameObject.SendMessage ("OnTriggerEnter", player);
		Engine.Frame (1.1f);
		Assert.False (gameplay.gameComplete.activeSelf);
	}

	[Fact]
	public void TheSecondWallPassCompletesTheWallLevel ()
	{
		GameplayScript gameplay = Level ();
		JumpThroughWallScript wall = Add<JumpThroughWallScript> ();
		wall.totalwallstext = Add<Text> ();
		wall.totalwallcount = 2;
		Collider player = Add<Collider> ("player", "Player");
		Engine.Frame (0);
		wall.gameObject.SendMessage ("OnTriggerEnter", player);
		Assert.Equal ("1 /2", wall.totalwallstext.text);
		wall.gameObject.SendMessage ("OnTriggerEnter", player);
		AssertCompletes (gameplay);
	}

	// a zone facing +x: each physics step of 0.02 s with a cube inside pushes the target by the impulse
	static void AssertPushes<T> (float impulse, Action<T, Transform> aim) where T : MonoBehaviour, new ()
	{
		T zone = Add<T> ();
		// A y angle of 90 gives forward (sin 90°, 0, cos 90°) = (1, 0, 0), so every push shows on
		// x alone.
		zone.transform.eulerAngles = new Vector3 (0, 90, 0);
		Rigidbody target = Add<Rigidbody> ();
		aim (zone, target.transform);
		Collider cube = Add<Collider> ("cube", "cubetag"), car = Add<Collider> ("car");
		Engine.Frame (0.1f);
		zone.gameObject.SendMessage ("OnTriggerEnter", car);
		// With only the car in the zone, nothing is pushed.
		Engine.Frame (0.1f);
		Assert.Equal (0, target.velocity.x);
		zone.gameObject.SendMessage ("OnTriggerEnter", cube);
		Engine.Frame (0.1f);
		zone.gameObject.SendMessage ("OnTriggerExit", car);
		// the same time in two frames pushes as much
		Engine.Frame (0.05f);
		Engine.Frame (0.05f);
		zone.gameObject.SendMessage ("OnTriggerExit", cube);
		Engine.Frame (0.1f);
		// The cube is inside for frames of 0.1, 0.05 and 0.05 s. That gives 5 physics steps, then
		// 2 with 0.01 s left over, then 3 from 0.06 s: 10 in all. With mass 1, each step adds the
		// impulse to the velocity.
		Assert.Equal (10 * impulse, target.velocity.x, 0.01);
		Assert.Equal (0, target.velocity.z, 0.01);
	}

	[Fact]
	public void ForceZonePushesWhileACubeIsInside ()
	{
		AssertPushes<Forcescript> (6000, (zone, target) => zone.targert = target);
	}

	[Fact]
	public void StrongForceZonePushesWhileACubeIsInside ()
	{
		AssertPushes<forcescript2> (20000, (zone, target) => zone.targert = target);
	}

	[Fact]
	public void FailZoneShowsTheFailImageAsksForAnAdAndStopsTime ()
	{
		GameplayScript gameplay = Level ();
		Add<AdmobScript> ();
		Add<splash> ();
		failscript fail = Script<failscript> ();
		fail.failimage.SetActive (false);
		Engine.Frame (0);
		// This is queued for one second ahead, so it would show the panel once time reaches it.
		gameplay.Invoke ("ShowGameComplete", 1);
		StringWriter log = new StringWriter ();
		// Debug.Log writes to the console, so the ad request lands in this log.
		Console.SetOut (log);
		fail.gameObject.SendMessage ("OnTriggerEnter", Add<Collider> ());
		Assert.True (fail.failimage.activeSelf);
		Assert.Contains ("interstitial", log.ToString ());
		// With timeScale 0 this frame adds no time, so the queued ShowGameComplete never comes due
		// and no scene is loaded.
		Engine.Frame (10);
		Assert.Equal (0, Time.timeScale);
		Assert.False (gameplay.gameComplete.activeSelf);
		Assert.Null (Application.loadedLevelName);
	}

	[Fact]
	public void RampButtonPutsARampTenUnitsAheadOfTheCar ()
	{
		rampspawn spawn = Script<rampspawn> ();
		spawn.mycar.transform.position = new Vector3 (1, 0, 2);
		spawn.mycar.transform.eulerAngles = new Vector3 (0, 90, 0);
		// The car stands at (1, 0, 2) facing +x, so ten units ahead puts the ramp at (11, 0, 2).
		spawn.rampspawnclicked ();
		GameObject ramp = GameObject.Find ("ramp(Clone)");
		Assert.Equal (11, ramp.transform.position.x, 0.01);
		Assert.Equal (2, ramp.transform.position.z, 0.01);
		Assert.Equal (55.5475f, ramp.transform.eulerAngles.z);
		ramp.SetActive (false);
		// Find skips the inactive first ramp, so finding one means the second click made a new
		// clone.
		spawn.rampspawnclicked ();
		Assert.NotNull (GameObject.Find ("ramp(Clone)"));
	}

	[Fact]
	public void OrbitCameraCirclesTheTargetAtItsOwnHeight ()
	{
		CamRotate cam = Add<CamRotate> ();
		cam.target = new GameObject ("target").transform;
		cam.target.position = new Vector3 (10, 0, 5);
		cam.transform.position = new Vector3 (0, 7, 0);
		Engine.Frame (0.5f);
		Vector3 p = cam.transform.position;
		Assert.Equal (10 + Mathf.Sin (Time.time) * 3, p.x, 0.01);
		Assert.Equal (7, p.y);
		Assert.Equal (5 + Mathf.Cos (Time.time) * 3, p.z, 0.01);
		// 3 across and 7 down to the target
		Vector3 toTarget = (cam.target.position - p) / (float)Math.Sqrt (58);
		// Forward is compared with the unit vector to the target, which checks that the camera
		// looks straight at it.
		Assert.Equal (toTarget.x, cam.transform.forward.x, 0.01);
		Assert.Equal (toTarget.y, cam.transform.forward.y, 0.01);
		Assert.Equal (toTarget.z, cam.transform.forward.z, 0.01);
	}

	[Fact]
	public void OffRoadZoneRaisesTheVehicleCameraForTheCar ()
	{
		VehicleCameraController camera = Add<VehicleCameraController> ();
		OffRoundAngle zone = Add<OffRoundAngle> ();
		zone.gameObject.SendMessage ("OnTriggerEnter", Add<Collider> ());
		// An untagged collider leaves the height at 0; only the sitcar one raises it.
		Assert.Equal (0, camera.smoothFollowSettings.height);
		zone.gameObject.SendMessage ("OnTriggerEnter", Add<Collider> ("car", "sitcar"));
		Assert.Equal (2.81f, camera.smoothFollowSettings.height);
	}

	[Fact]
	public void SlowAnimationStartsAtAFraction ()
	{
		Animator animator = Add<Animator> ();
		animator.gameObject.AddComponent<testanimator> ();
		Engine.Frame (0);
		Assert.Equal (0.15f, animator.speed);
	}
}
