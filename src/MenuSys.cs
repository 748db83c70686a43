/*
 * Escape toggles a pause by setting Time.timeScale to 0 or 1. While paused, OnGUI draws a Return
 * button that resumes and a give-up button.
 */
using UnityEngine;
using GooglePlayGames;
public class MenuSys : MonoBehaviour {
	public GUISkin sk;
	private float widthHeightRatio;
	private bool isPaused;
	void Start () {
	
	}
	
	void Update () {
		if(Input.GetKeyDown( KeyCode.Escape)){
			if(isPaused == true){
				Time.timeScale = 1;
				isPaused = false;
			}
			else{
				Time.timeScale = 0;
				isPaused = true;
			}
		}
	}
	void OnGUI(){
		if (isPaused) {
			GUI.skin = sk;
			// With a 900-pixel width, this button spans x 90 to 400 and the second one starts at
			// 500, so both sit around the center.
			if(GUI.Button( new Rect(Screen.width/2 - 10 - Screen.width/3 -50,Screen.height/4,Screen.width/3 + 10 ,Screen.height/2),"Return")){
				isPaused = false;
				Time.timeScale = 1;
			}
			if(GUI.Button( new Rect(Screen.width/2 + 50,Screen.height/4,Screen.width/3 + 10 ,Screen.height/2),"I Give Up  :-(")){
				// In "MenuMain" giving up quits the app; in any other scene it loads "MenuMain".
				if(Application.loadedLevelName == "MenuMain"){
					isPaused = false;
					// Errors from signing out or showing the ad are swallowed, so the app still
					// quits.
					try{
						((PlayGamesPlatform)Social.Active).SignOut();
						GameObject.FindGameObjectWithTag("Admob").GetComponent<Demo_Admob>().ShowInterstitialAd();
					}
					catch{
						
					}
					isPaused = false;
					// Time.timeScale is global and is kept across scene loads, so it is set back
					// to 1 before leaving.
					Time.timeScale = 1;
					Application.Quit();
				}
				else{
					isPaused = false;
					Time.timeScale = 1;
					Application.LoadLevel("MenuMain");
				}
			}
		}
	}
}
