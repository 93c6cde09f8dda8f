using UnityEngine;
using System.Collections;

/**
 * Manager Class for the Classic & Distance mode, takes care of following camera 
 * target and scoring
 */
public class globalManager : MonoBehaviour
{

	//target distance between target and camera
	public float TARGET_DISTANCE = 2.25f;
	//references for main camera and camera target
	public GameObject mainCamera;
	public GameObject cameraTarget;
	public GameObject scoreObject;
	//used vectors
	private Vector3 cameraPosition;
	private Vector3 cameraTargetPosition;
	private float camX;
	private float camY;
	private float camZ;
	private bool isTranslating;


	void Awake ()
	{
		
		Application.targetFrameRate = 60;
	}

	// Use this for initialization
	void Start ()
	{
		//get camera,camera target positions
		cameraPosition = mainCamera.transform.position;
		cameraTargetPosition = cameraTarget.transform.position;
	}

	void FixedUpdate ()
	{
		//make camera follow the target if the ball is alive
		if (DistanceBallController.isAlive) {
			followCameraTargetVertical ();
		} 


	}

	//function to follow camera target along with y movement
	private void followCameraTargetVertical ()
	{
		camX = cameraTargetPosition.x;
		camY = cameraTargetPosition.y;
		camZ = 0f;
		cameraTargetPosition = cameraTarget.transform.position;
		cameraTargetPosition.z = -3f;
		// Horizontal follow is damped to a sixth and the camera sits 2.25 above the target: target
		// (3, 10) gives camera (0.5, 12.25, -3).
		cameraTargetPosition.x = cameraTargetPosition.x / 6;
		cameraTargetPosition.y = cameraTargetPosition.y + TARGET_DISTANCE;
		// The camera moves only when that position is higher, so it never scrolls back down.
		if (mainCamera.transform.position.y < cameraTargetPosition.y) {
			mainCamera.transform.position = cameraTargetPosition;
			cameraTargetPosition.z = 2.1f;
			// The 17.4 is taken off and added back, so the score object ends at the camera's x and
			// y with z 0.
			cameraTargetPosition.y = cameraTargetPosition.y - 17.4f;
			camX = cameraTargetPosition.x;
			camY = cameraTargetPosition.y;
			camZ = 0f;
			scoreObject.transform.position = new Vector3 (camX, camY + 17.4f, camZ);

		}
	}

	//function to reset camera position before start of each game
	public void resetCameraPosition ()
	{
		cameraTargetPosition.z = -10f;
		cameraTargetPosition.x = 0;
		cameraTargetPosition.y = 0.0f;
		mainCamera.transform.position = cameraTargetPosition;
	}

	private void wait (float diffPos)
	{
		StartCoroutine (timer (diffPos));
	}

	private IEnumerator timer (float diffPos)
	{
		mainCamera.transform.Translate (Vector3.up * diffPos / 10);
		yield return new WaitForSeconds (0.2f);
	}
}
