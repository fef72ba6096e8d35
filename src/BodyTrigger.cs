/*
 * Detects what the rider's body touches. Entering a "Finish"-tagged trigger before any crash sets
 * the static finish flag, stops bike control, shows "You Finished" on the checkpoint text and
 * calls GamePlayController.GameCompleted 1.5 seconds later through Invoke. Any other object whose
 * tag is outside a fixed list sets BikeController.crash. PlaySound plays three audio sources added
 * in Start, only when the SOUNDS preference is "ON".
 */
using UnityEngine;

public class BodyTrigger : MonoBehaviour {

	[SerializeField]
	private GamePlayController gpController;

	public static BodyTrigger Instance;
	public AudioClip bonesCrackSound;
	public AudioClip hitSound;
	public AudioClip oohCrowdSound;

	AudioSource bonesCrackSC;
	AudioSource hitSC;
	AudioSource oohCrowdSC;

	public Color winTextColor;
	public Color crashTextColor;

	private bool nextLevel;

	public static bool finish = false;

	void Awake ()
	{
		Instance = this;
	}

	void Start () {

		// The flag is static, so it keeps its value across scene loads and is reset here for each
		// run.
		finish = false;

		gpController = FindObjectOfType<GamePlayController> ();
		// Keeps this trigger from reacting to the collider on its own parent object.
		Physics.IgnoreCollision(collider, transform.parent.collider);

		bonesCrackSC = gameObject.AddComponent<AudioSource> ();
		hitSC = gameObject.AddComponent<AudioSource> ();
		oohCrowdSC = gameObject.AddComponent<AudioSource> ();
		
		bonesCrackSC.playOnAwake = false;
		hitSC.playOnAwake = false;
		oohCrowdSC.playOnAwake = false;

		bonesCrackSC.rolloffMode = AudioRolloffMode.Linear;
		hitSC.rolloffMode = AudioRolloffMode.Linear;
		oohCrowdSC.rolloffMode = AudioRolloffMode.Linear;

		bonesCrackSC.clip = bonesCrackSound;
		hitSC.clip = hitSound;
		oohCrowdSC.clip = oohCrowdSound;

	}
	
	void OnTriggerEnter (Collider obj)
	{

		if (obj.gameObject.tag == "Finish" && !BikeController.crash) {
			
			finish = true;

			BikeController.isControllable = false;
			gpController.CheckPoint.SetActive(true);

			gpController.CheckPoint.GetComponent<UnityEngine.UI.Text>().text = "You Finished";

			Invoke("GameComplete", 1.5f);
		}
		else {

			// These tags belong to pickups and gameplay triggers, so passing through them is not a
			// crash.
			if(obj.tag != "Coin" && obj.tag != "RampTrigger" && obj.tag != "CheckPoint" && obj.tag != "DynamicWater" && obj.tag != "Explode"
			   && obj.tag != "triangles" && obj.tag != "Collectibles" && obj.tag != "Collideables" && obj.tag != "SpeedBooster")
			{
				if(!BikeController.crash)
				BikeController.crash = true;
			}
				
		}

	}

	void GameComplete()
	{

		gpController.GameCompleted ();
	}
	
	void Update () {

	}

	public void PlaySound()
	{

		if (PlayerPrefs.GetString ("SOUNDS") == "ON") {

			bonesCrackSC.Play ();
			hitSC.Play ();
			oohCrowdSC.Play ();
		
		}

	}
}
