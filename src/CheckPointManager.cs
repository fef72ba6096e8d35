/*
 * Records a checkpoint when the collider named "body trigger" enters it. It marks the checkpoint
 * as cleared on GameManager, stores the respawn position in the static GameManager.newBikePos,
 * shows the checkpoint UI, plays its sound and increments the controller's checkpoint count.
 */
using UnityEngine;

public class CheckPointManager : MonoBehaviour {

	public GameManager manager;
	public Transform CheckPointPosition;
	int count;
	[HideInInspector]
	public GamePlayController gpController;

	void Awake()
	{

		gpController = FindObjectOfType<GamePlayController> ();
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider Other)
		{
			
		if (Other.collider.name == "body trigger") {
			GameManager.instance.isCheckPointCleard= true;
			GameManager.newBikePos=CheckPointPosition.transform.position;
			gpController.CheckPoint.SetActive(true);
			gpController.SoundController.PlayCheckPointSound();
			// With the box collider disabled, each checkpoint fires only once.
			GetComponent<BoxCollider>().enabled = false;
			gpController.CheckPointCount++;
		}
		}
	void OnTriggerExit(Collider Other)
	{
		if (count == 0 && Other.collider.name == "body trigger") {

			count++;
				}

	}

	}
