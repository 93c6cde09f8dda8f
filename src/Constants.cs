/*
 * Holds the object name that DistanceBallController treats as deadly on collision.
 */
using UnityEngine;

public class Constants : MonoBehaviour
{
    public static string ENEMY_ID = "enemy";
}
