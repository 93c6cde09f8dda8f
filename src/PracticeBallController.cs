using UnityEngine;

/*
 * Class to control the Practice ball. Handles ball touch (screen touch) and application of forces with respect
 * to their positions (either upper or lower half).
 */
public class PracticeBallController : MonoBehaviour
{

	public GameObject ball;
	private Rigidbody2D rigidBody;
	private Vector3 dirVector;
	public int forceAmount = 1000;


	// Use this for initialization
	void Start ()
	{
		rigidBody = GetComponent<Rigidbody2D> ();

	}

	// Update is called once per frame
	void Update ()
	{
	
		if (Input.GetMouseButtonDown (0)) {
			// Casts downward from the touched world point; only a hit on the ball counts, and
			// hit.point is where the ray meets it.
			RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), -Vector2.up);
			Vector3 touch = hit.point;
			int section = 0;

			Debug.Log ("" + transform.position.y + " ///// " + touch.y);
			if (hit.transform != null && hit.transform.Equals (ball.transform)) {
				
				if (transform.position.y > touch.y) {
					//its lower
					Debug.Log ("lower");
					section = -1;
					applyForce (touch, section);
				} else {
					//its upper
					Debug.Log ("upper");
					// Replaces the point by (y, -x) scaled to length 1, e.g. (3, 4) becomes (0.8,
					// -0.6).
					touch = Vector3.Cross (touch, Vector3.forward);
					touch.Normalize ();
					section = 1;
					applyForce (touch, section);
				}
			}
		}
	}

	public void applyForce (Vector3 posTouch, int section)
	{
		dirVector = posTouch - transform.position;
		// Old velocity is cleared so each tap gives the same push.
		rigidBody.velocity = Vector2.zero;
		// Unit direction times section, then y made positive and scaled: (0.6, -0.8) with section
		// -1 and force 1000 gives (-545.5, 800).
		dirVector = dirVector * (section / dirVector.magnitude);
		dirVector.y = System.Math.Abs (dirVector.y) * forceAmount;
		dirVector.x = (dirVector.x * forceAmount) / 1.1f;
		rigidBody.AddForceAtPosition (dirVector, transform.position);
		playAudio ();
	}

	private void playAudio ()
	{

		AudioSource aud;

		aud = GetComponent<AudioSource> ();

		aud.Play ();
	}

}
