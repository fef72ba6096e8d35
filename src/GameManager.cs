/*
 * Holds the scene's bike and respawns it. Start places the assigned bike at the starting
 * transform. Respawning builds a new bike from the prefab at the shared static position, then
 * destroys the old one.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	public int checkPoint_Num;
	public static GameManager instance;
	public bool isCheckPointCleard;
	public GameObject Bike;
	public GameObject oldBike;
	public Transform LastCheckPointPos;
	public Transform StartingPos;
	public static Vector3 newBikePos = Vector3.zero;
	public GameObject DirtBike_Prefab;



	private void Awake()
	{
		// Set in Awake so other scripts can reach it through instance from their own Start.
		instance = this;
		Application.targetFrameRate = 40;
	}
	// Use this for initialization
	void Start ()
	{
        
        Bike.transform.position = StartingPos.position;
		Bike.transform.rotation = StartingPos.rotation;
        
	}
    
    // Update is called once per frame
    void Update () {
	}

	public void GenrateNewBike()
	{
		// Spawns at the static newBikePos with identity rotation, so the old bike's rotation is
		// not carried over.
		GameObject bike = Instantiate(DirtBike_Prefab, newBikePos, Quaternion.identity) as GameObject;
        BikeController.isControllable = true;
        // Hands child index 2 to BikePos, so the prefab needs at least three children or GetChild
        // throws.
        BikePos.instance.bike = bike.transform.GetChild(2);
        Destroy(Bike);
        BikeController.isControllable = true;
        Bike = bike;
	}

    public void ContinueFromLastCP()
    {
        
        // The respawn point comes only from newBikePos, which callers must set first.
        GenrateNewBike();
    }
		
	public void OnApplicationPause()
	{
	}

}
