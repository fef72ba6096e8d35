using UnityEngine;

public class BikePos : MonoBehaviour {

	public Transform bike;

	public static BikePos instance;

	// Use this for initialization
	void Awake () {

		instance = this;
	}

	void Start()
	{
		transform.rotation = Quaternion.Euler (new Vector3 (0, 8, 0));
	}
	// Update is called once per frame
	void Update () {

		// Stays 8 units ahead along world x. The rotation set in Start never changes.
		if (bike != null)
						transform.position = bike.transform.position + new Vector3 (8, 0, 0);
				else {
				}
	}
}
