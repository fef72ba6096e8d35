using UnityEngine;

public class BikeController : MonoBehaviour {

	public static bool crash, isControllable;
	public int score, coinsCollected;

	void Start ()
	{
		// The flag is static, so a bike brought back after a crash would otherwise never finish.
		crash = false;
	}
}
