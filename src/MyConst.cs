/*
 * Holds the PlayerPrefs key names that ControllerGame and PlayerBall use.
 */
using UnityEngine;

public class MyConst : MonoBehaviour {

	public static string lastLevel = "LastLevel";
	public static string fromTheFirstTime = "FromTheFirstTime";
	public static string optimalWay = "OptimalWay";
}
