/*
 * Builds a small scene by hand for the tests: a GamePlay controller with its UI and sound objects,
 * a GameManager holding a live bike and an inactive prefab copy of it, a camera target, and four
 * tagged things placed along x. Run steps the player loop at 40 frames a second. DriveInto stands
 * in for physics by moving the bike onto a thing and sending OnTriggerEnter both ways. The
 * constructor first clears the scene list and the coroutines.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The level as its scene would hold it, and the Unity player's part: frames, contacts and driving.
public class Level {

	public GamePlayController gpController;
	public GameManager manager;
	public GameObject checkPoint, coin, obstacle, finish;

	public Level ()
	{
		PlayerLoop.Clear ();
		var gp = gpController = new GameObject ("GamePlay").AddComponent<GamePlayController> ();
		gp.CheckPoint = new GameObject ("CheckPoint");
		gp.CheckPoint.AddComponent<Text> ();
		gp.CheckPoint.SetActive (false);
		gp.GameCompleteScreen = new GameObject ("GameComplete");
		gp.GameCompleteScreen.SetActive (false);
		gp.CoinsText = new GameObject ("CoinsText").AddComponent<Text> ();
		var sound = gp.SoundController = new GameObject ("SoundController").AddComponent<SoundManger> ();
		// Every public AudioSource field of SoundManger is filled by reflection, each with its own
		// new AudioSource on the same object, so the sound methods find a source whatever fields
		// it declares.
		foreach (var field in typeof(SoundManger).GetFields ())
			if (field.FieldType == typeof(AudioSource))
				field.SetValue (sound, sound.gameObject.AddComponent<AudioSource> ());

		manager = new GameObject ("GameManager").AddComponent<GameManager> ();
		manager.StartingPos = new GameObject ("StartingPos").transform;
		manager.StartingPos.position = new Vector3 (0, 1, 0);
		manager.StartingPos.rotation = Quaternion.Euler (new Vector3 (0, 90, 0));
		manager.Bike = Bike ();
		manager.DirtBike_Prefab = Bike ();
		manager.DirtBike_Prefab.SetActive (false);
		// GetChild(2) is the body trigger, the third child that Bike creates.
		new GameObject ("Camera Target").AddComponent<BikePos> ().bike = manager.Bike.transform.GetChild (2);

		checkPoint = Thing<BoxCollider> ("CheckPoint", 100);
		checkPoint.AddComponent<CheckPointManager> ().CheckPointPosition = checkPoint.transform;
		coin = Thing<CapsuleCollider> ("Coin", 50);
		coin.AddComponent<Renderer> ();
		new GameObject ("Sparkle").transform.parent = coin.transform;
		// The Sparkle child starts inactive; the coin test expects it active after the coin is
		// taken.
		coin.transform.GetChild (0).gameObject.SetActive (false);
		obstacle = Thing<BoxCollider> ("World", 150);
		finish = Thing<BoxCollider> ("Finish", 300);
	}

	GameObject Bike ()
	{
		var bike = new GameObject ("DirtBike");
		var bikeController = bike.AddComponent<BikeController> ();
		bike.AddComponent<BoxCollider> ();
		foreach (var name in new[] { "front wheel", "rear wheel", "body trigger" })
			new GameObject (name).transform.parent = bike.transform;
		var body = bike.transform.GetChild (2).gameObject;
		body.transform.localPosition = new Vector3 (0, 1, 0);
		body.AddComponent<BoxCollider> ();
		body.AddComponent<BodyTrigger> ();
		var coinManager = body.AddComponent<CoinManager> ();
		coinManager.CoinScore = 10;
		// CoinManager's bikeController field is non-public, so reflection points it at this bike's
		// own controller.
		typeof(CoinManager).GetField ("bikeController", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (coinManager, bikeController);
		return bike;
	}

	public GameObject Thing<T> (string tag, float x) where T : Collider, new()
	{
		// The name also becomes the tag, so a contact reports the same word that was passed in.
		var thing = new GameObject (tag) { tag = tag };
		thing.AddComponent<T> ();
		thing.transform.position = new Vector3 (x, 0, 0);
		return thing;
	}

	/// <summary>
	/// For example, Run(0.1f) gives (int)(0.1 * 40) = 4 frames of 0.025 s; the cast truncates, so
	/// anything under 0.025 s runs no frame.
	/// </summary>
	public void Run (float seconds) => PlayerLoop.Run ((int)(seconds * 40), 1f / 40);

	// Physics reports the contact to the scripts of both, unless a collider is off.
	public void DriveInto (GameObject other)
	{
		// Moving the bike first means scripts reading the bike's position during the contact see
		// the thing's position.
		manager.Bike.transform.position = other.transform.position;
		var body = manager.Bike.transform.GetChild (2).GetComponent<Collider> ();
		var collider = other.GetComponent<Collider> ();
		if (body.enabled && collider.enabled) {
			// The body's scripts get the message before the other object's.
			body.gameObject.SendMessage ("OnTriggerEnter", collider);
			other.SendMessage ("OnTriggerEnter", body);
		}
	}
}
