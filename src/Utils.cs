using UnityEngine;

/*
 * Utililty class for Distance and Classic mode to handle ball and other functions
 */
public class Utils
{

	/// <summary>
	/// Private constructor: only the static helpers are used.
	/// </summary>
	private Utils ()
	{
	}
    //absorber for force amount based on change in time
	private static float deltaTimeAbsorber = 60.0f;
    
	
	/*to check whether the position clicked is on left half for fixed platform*/
	public static bool isScreenPositionLeftHalf (Vector3 position)
	{
		// Integer division: on a 1081-pixel-wide screen the split is at 540, and x = 540 returns
		// false.
		if (position.x < (Screen.width / 2)) {
			return true;
		}
		return false;
	}

	/*function to zero out velocity for 2d objects*/
	public static void zeroOutVelocity2D (Rigidbody2D rigidBody2D)
	{
		rigidBody2D.velocity = Vector2.zero;
	}

	//apply force in 2D (right,left,up & down)
	public static void applyForceRight2D (Rigidbody2D rigidBody2D, float forceAmt)
	{
		rigidBody2D.AddForce (Vector2.right * forceAmt);
	}

	public static void applyForceLeft2D (Rigidbody2D rigidBody2D, float forceAmt)
	{
		rigidBody2D.AddForce (Vector2.left * forceAmt);
	}

	public static void applyForceUp2D (Rigidbody2D rigidBody2D, float forceAmt)
	{
		rigidBody2D.AddForce (Vector2.up * forceAmt);
	}

	public static void applyForceDown2D (Rigidbody2D rigidBody2D, float forceAmt)
	{
		// Only the downward push is scaled by frame time: at 60 fps deltaTime × 60 is about 1, at
		// 30 fps about 2.
		rigidBody2D.AddForce (Vector2.down * Time.deltaTime * deltaTimeAbsorber * forceAmt);
	}

}
