/*
 * Spawns the distance-mode platforms as this object climbs and counts them as the score. Each
 * physics step, once this transform rises above generationPoint, it shows the count, instantiates
 * a platform prefab at a point moved up by distance, and drops the point by 12, for a net rise of
 * 8.4. It then destroys the platform four back. On disable it saves the count as the distance
 * score, raises the best score if beaten, adds the count to the total coins, resets the camera and
 * destroys every spawned platform.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PlatformGenerator : MonoBehaviour
{

	/// <summary>
	/// The index is the selected arena, plus 4 half the time, so both arena and arena+4 entries
	/// must exist.
	/// </summary>
	public GameObject[] platforms;
	//list of arenas
	private  System.Collections.Generic.List<GameObject> instantiatedGameObjects;
	private GameObject obj;

	public GameObject mainCamera;
	public Text currCoinsText;
	private Transform platformPosition;
	public Transform generationPoint;
	public float distance = 20.4f;
	private Vector3 cameraTargetPosition;
	int prefabObjNum;
	private int platformNum;

	void Start ()
	{


	}

	void OnEnable ()
	{



		// Resets the count, the spawn point and the list on each enable, so every run starts
		// fresh.
		platformNum = 0;
		prefabObjNum = PlayerPrefs.GetInt (ArenaSelector.KEY_ARENA);
		generationPoint.transform.position = new Vector3 (0, -11f, 8);
  
		instantiatedGameObjects = new System.Collections.Generic.List<GameObject> ();

	}

	void FixedUpdate ()
	{


		prefabObjNum = PlayerPrefs.GetInt (ArenaSelector.KEY_ARENA);
		// The int overload returns 0 or 1, giving a 50% chance of the alternate prefab.
		if (UnityEngine.Random.RandomRange (0, 2) == 0) {
			prefabObjNum += 4;
		}


		if (transform.position.y > generationPoint.position.y) {
			updateText (currCoinsText, string.Empty + platformNum);
			// Example from the start point y = -11: it moves to 9.4, the platform spawns there,
			// and the point drops to -2.6.
			generationPoint.transform.position = new Vector3 (generationPoint.transform.position.x, generationPoint.transform.position.y + distance, 8);

			obj = Instantiate (platforms [prefabObjNum],
				generationPoint.transform.position,
				generationPoint.transform.rotation);

			instantiatedGameObjects.Add (obj);

			generationPoint.transform.position = new Vector3 (generationPoint.transform.position.x, generationPoint.transform.position.y - 12, generationPoint.transform.position.z);
			platformNum++;
		}

		// With 4 spawned it destroys index 0, with 5 index 1, and so on, leaving the three newest
		// platforms in the scene.
		if (platformNum >= 4) {
			Destroy (instantiatedGameObjects [platformNum - 4]);
		}
	}

	//function called when disabled
	void OnDisable ()
	{
		// The decrement happens before saving, so 5 spawned platforms record a score of 4.
		platformNum--;


		
		// Mode 1 makes the game-over screen read the distance keys.
		PlayerPrefs.SetInt (MenuHelper.KEY_CURR_MODE, 1);
	

		PlayerPrefs.SetInt (MenuHelper.KEY_DIST_CURRCOINS, platformNum);
		int prevHigh = PlayerPrefs.GetInt (MenuHelper.KEY_DIST_HIGHCOINS);
		if (platformNum > prevHigh) {
			PlayerPrefs.SetInt (MenuHelper.KEY_DIST_HIGHCOINS, platformNum);
			// The leaderboard is posted only when the previous best is beaten.
			postToLeaderBoard (platformNum);
		}

		// The distance score is also added to the shared total coins.
		int coins = PlayerPrefs.GetInt (MenuHelper.KEY_TOTALCOINS) + platformNum;

		PlayerPrefs.SetInt (MenuHelper.KEY_TOTALCOINS, coins);

		resetCameraPosition ();
		for (int i = 0; i < instantiatedGameObjects.Count; i++) {

			Destroy (instantiatedGameObjects [i]);
			Debug.Log ("====disabled distance mode==== " + i + " ====");
		}
	}

	public void resetCameraPosition ()
	{
		// Moves the camera to (0, 0, -3) for the next run.
		cameraTargetPosition = Vector3.zero;
		cameraTargetPosition.z = -3f;
		mainCamera.transform.position = cameraTargetPosition;
	}

	public void updateText (Text text, string s)
	{
		text.text = s;
	}

	public void postToLeaderBoard (int currCoins)
	{
		// The report result is ignored.
		Social.ReportScore (currCoins, "YOUR_LEADERBOARD_ID", (bool success) => {
		});
	}



}
