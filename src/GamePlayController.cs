/*
 * Holds the gameplay UI and sound references; GameCompleted shows the completion screen and plays
 * the star sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayController : MonoBehaviour {

	public GameObject CheckPoint;
	public GameObject GameCompleteScreen;
	public Text CoinsText;
	public SoundManger SoundController;
	public int CheckPointCount;

	public void GameCompleted ()
	{
		GameCompleteScreen.SetActive (true);
		SoundController.StarSound ();
	}
}
