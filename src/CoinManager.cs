/*
 * Handles the bike's pickups and ground contact. A "Coin"-tagged trigger plays the coin sound,
 * adds CoinScore to the bike's score, increments its coin count and UI text, and starts
 * CoinAnimation. A "World"-tagged object sets the crash flag.
 */
using UnityEngine;
using System.Collections;

public class CoinManager : MonoBehaviour {

	[SerializeField]
	private BikeController bikeController;
	public int CoinScore;
	Vector3 targetPosition;
	private int coinCounter = 50;
	private GamePlayController gpController;

	void Awake()
	{
		gpController = FindObjectOfType<GamePlayController> ();
	}

	// Use this for initialization
	void Start () {

		targetPosition.y = Screen.height;
		targetPosition.z = 4;
	
	}


	void OnTriggerEnter (Collider Other)
	{

		if (Other.collider.tag=="Coin") {

			gpController.SoundController.CoinSound();
			coinCounter++;
			StartCoroutine(CoinAnimation(2,Other.transform));
			
			// Disabling the coin's collider stops it from being counted again while it animates.
			Other.GetComponent<CapsuleCollider>().enabled = false;
			bikeController.score += CoinScore;
			bikeController.coinsCollected++;
			gpController.CoinsText.text = bikeController.coinsCollected.ToString();

				}


		if(Other.collider.tag=="World")
		{
		BikeController.crash = true;

		}

	}

	/// <summary>
	/// With rate 2, speed reaches 1 after about half a second of frames. During that time the
	/// coin's renderer stays hidden and its first child is shown, and then the coin is destroyed.
	/// </summary>
	IEnumerator CoinAnimation(float rate,Transform coin)
	{

		float speed=0.0f;

		while(speed<1.0f)
		{
			speed+=Time.deltaTime*rate;

			if(coin!=null)
			{
				coin.renderer.enabled= false;
				coin.transform.GetChild(0).gameObject.SetActive(true);
			}
			yield return 0;
		}

		if(coin!=null)
		Destroy(coin.gameObject);
	
	}
}
