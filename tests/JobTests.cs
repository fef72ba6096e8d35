/*
 * Drives the scripts through the Level scene with xUnit, which builds a fresh JobTests, and so a
 * new scene, for each test. The constructor turns the sound setting on and runs 0.1 s, so Awake
 * and Start have run before any test acts. Tests fake contacts with DriveInto, let timed calls
 * happen with Run, and compare several results at once as tuples.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests : Level {

	SoundManger sound;

	public JobTests ()
	{
		PlayerPrefs.SetString ("SOUND", "ON");
		Run (0.1f);
		sound = gpController.SoundController;
	}

	[Fact]
	public void LevelStartPutsTheBikeAtStartingPos ()
	{
		var bike = manager.Bike.transform;
		Assert.Equal ((new Vector3 (0, 1, 0), new Vector3 (0, 90, 0), 40), (bike.position, bike.rotation.eulerAngles, Application.targetFrameRate));
	}

	[Fact]
	public void CameraTargetStaysAheadOfTheBodyTrigger ()
	{
		DriveInto (coin);
		Run (0.1f);
		var target = BikePos.instance.transform;
		// The bike is moved to the coin at (50,0,0), which puts its body at (50,1,0); the expected
		// target is 8 ahead of the body in x.
		Assert.Equal ((new Vector3 (58, 1, 0), new Vector3 (0, 8, 0)), (target.position, target.rotation.eulerAngles));
	}

	[Fact]
	public void CoinScoresOnceAndIsGoneAfterHalfASecond ()
	{
		DriveInto (coin);
		DriveInto (coin);
		// The second contact with the same coin must not count again: the score stays 10, the
		// CoinScore set in Level.Bike.
		Assert.Equal ((10, "1", true, false, true), (manager.Bike.GetComponent<BikeController> ().score, gpController.CoinsText.text, sound.coinSound.isPlaying, coin.transform.renderer.enabled, coin.transform.GetChild (0).gameObject.activeSelf));
		Run (0.6f);
		Assert.Null (Object.FindObjectOfType<CapsuleCollider> ());
	}

	[Fact]
	public void CheckPointSavesThePositionAndCountsOnce ()
	{
		DriveInto (checkPoint);
		DriveInto (checkPoint);
		Assert.Equal ((true, new Vector3 (100, 0, 0), true, true, 1), (manager.isCheckPointCleard, GameManager.newBikePos, gpController.CheckPoint.activeSelf, sound.checkPointSound.isPlaying, gpController.CheckPointCount));
	}

	[Fact]
	public void AnyTagButThePassableOnesCrashesAndThenTheFinishDoesntCount ()
	{
		DriveInto (coin);
		// Each of these tags is placed at x=20 and must not set the crash flag.
		foreach (var tag in new[] { "RampTrigger", "CheckPoint", "DynamicWater", "Explode", "triangles", "Collectibles", "Collideables", "SpeedBooster" })
			DriveInto (Thing<BoxCollider> (tag, 20));
		Assert.False (BikeController.crash);
		// The obstacle's tag is World, which is not one of the passable tags.
		DriveInto (obstacle);
		DriveInto (finish);
		Assert.True (BikeController.crash);
		Assert.False (BodyTrigger.finish);
	}

	[Fact]
	public void FinishShowsTheGameCompleteScreenAfterTheDelay ()
	{
		DriveInto (finish);
		Assert.Equal (("You Finished", true, false), (gpController.CheckPoint.GetComponent<Text> ().text, BodyTrigger.finish, BikeController.isControllable));
		// The screen must still be hidden after 1.4 s and shown by 1.6 s, which brackets the
		// delay.
		Run (1.4f);
		Assert.False (gpController.GameCompleteScreen.activeSelf);
		Run (0.2f);
		Assert.True (gpController.GameCompleteScreen.activeSelf && sound.starsSound.isPlaying);
	}

	[Fact]
	public void ContinueBringsANewBikeToTheLastCheckPoint ()
	{
		DriveInto (checkPoint);
		DriveInto (obstacle);
		// After the crash, continuing must put a new bike at the saved checkpoint x=100, and the
		// camera target 8 ahead of its body at (100,1,0).
		manager.ContinueFromLastCP ();
		Run (0.1f);
		var bike = manager.Bike.transform;
		Assert.Same (bike.GetComponent<BikeController> (), Object.FindObjectOfType<BikeController> ());
		Assert.Equal ((new Vector3 (100, 0, 0), new Vector3 (108, 1, 0), true), (bike.position, BikePos.instance.transform.position, BikeController.isControllable));
		DriveInto (finish);
		Assert.True (BodyTrigger.finish);
	}

	[Fact]
	public void SoundsPlayOnlyWhileTheSettingIsExactlyOn ()
	{
		var body = BodyTrigger.Instance;
		// Lowercase "on" under SOUNDS silences the engine and body sounds, while SOUND, still "ON"
		// from the constructor, lets the star and crash sounds play; swapping the cases later
		// reverses which group plays.
		PlayerPrefs.SetString ("SOUNDS", "on");
		body.PlaySound ();
		sound.EngineSound ();
		sound.StarSound ();
		Assert.True (sound.starsSound.isPlaying && !sound.engineSound.isPlaying && !body.GetComponent<AudioSource> ().isPlaying);
		sound.EngineSound ();
		sound.GameOverSound ();
		Assert.True (sound.crackSound.isPlaying && !sound.engineSound.isPlaying);
		PlayerPrefs.SetString ("SOUND", "on");
		PlayerPrefs.SetString ("SOUNDS", "ON");
		body.PlaySound ();
		sound.CoinSound ();
		Assert.True (body.GetComponent<AudioSource> ().isPlaying && !sound.coinSound.isPlaying);
	}
}
