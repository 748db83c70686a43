/*
 * Draws a button in the top-left corner that opens this app's store page through
 * Application.OpenURL.
 */
using UnityEngine;

public class RateThisApp : MonoBehaviour {
	
	void OnGUI(){
		if (GUI.Button (new Rect (10, 10, 250, 50), "Rate My App / Оцінити")) {
			Application.OpenURL("market://details?id=com.ZalveVik.Antimatter");
		}
	}
}
