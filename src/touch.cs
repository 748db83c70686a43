/*
 * Turns taps and mouse releases into menu actions. Touches on this object's GUI texture load the
 * menu or reload the scene. New touches, and mouse releases in frames without touches, are raycast
 * by WhatIsThis, which acts on the hit collider's tag and name. One timer throttles all of this
 * input.
 */
using UnityEngine;
using NativeDialogModes;
using Facebook;

public enum State{
start,
resume,
stop
}

public enum To{
top,
left,
right
}

public class touch : MonoBehaviour {
	RaycastHit hit;
	Ray ray;
	GameObject faderGO;
	/// <summary>
	/// Earliest time the next input is accepted, shared by GUI taps and raycasts.
	/// </summary>
	float timer;
	public float waitTimer;
	public PageManager pageManager;
	public AudioClip beepAudio;
	Transform mainCameraTransform;
	// Use this for initialization
	void Start () {
		// Ignores input for the first waitTimer seconds; for example, with waitTimer 0.5 at time
		// 2, input is accepted once Time.time exceeds 2.5.
		timer = Time.time+waitTimer;
		faderGO = GameObject.FindGameObjectWithTag ("Fader");
		mainCameraTransform = Camera.main.transform;
	}
	
	// Update is called once per frame
	void Update () {


		if(Input.touchCount>0){
			for(var i=0;i<Input.touchCount;i++){

				if(guiTexture!=null){
					if(guiTexture.HitTest(Input.GetTouch(i).position))
					{
						if(Time.time>timer){
							// Resetting here also blocks this touch's raycast below in the same
							// frame, since Time.time no longer exceeds timer.
							timer = Time.time+waitTimer;
							if(guiTexture.name=="Menu"){
								Beep ();
								Application.LoadLevel("MenuMain");
							}
							if(guiTexture.name=="RefreshLevel"){
								Application.LoadLevel(Application.loadedLevel);
							}
						}
					}
				}

				// Only a touch's first frame is raycast, so holding a finger down does not repeat
				// actions.
				if(Input.GetTouch(i).phase==TouchPhase.Began){
					if(Time.time>timer){
						timer = Time.time+waitTimer;
						ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
						WhatIsThis(ray);
					}
				}

			}

		}
		// Runs only in frames without touches, so in the editor a mouse release goes through
		// WhatIsThis, and the release a device simulates from a tap is not handled twice.
		else
			MouseUp ();
	}



	void WhatIsThis(Ray ray){

		if(Physics.Raycast(ray, out hit)){
			// Checks are independent rather than else-if, so a collider meeting several conditions
			// triggers each one.
			if(hit.collider.tag=="Buttons" && hit.collider.name=="START"){
				Beep ();
				LastPlayedLevel();
			}
			if(hit.collider.name=="CHOOSE"){
				Beep ();
				GameObject.FindGameObjectWithTag("PageLevels").SendMessage("SwitchPosition");
				if(pageManager!=null)
					pageManager.PageFadeOut();
			}
			if(hit.collider.name=="EXIT"){
				Beep ();
				Exit ();
			}
			// The collider's name is used as the name of the scene to load.
			if(hit.collider.tag=="LoadThis"){
				Beep ();
				Application.LoadLevel(hit.collider.name);
			}
			if(hit.collider.name=="RateMe"){
				Beep ();
				Application.OpenURL ("market://details?id=com.ZalveVik.JewelSHD");
				Debug.Log("НЕ ЗАБУТЬ ЗАПОВНИТИ ПЕРЕД ВИЛОЖУВАННЯМ В НЕТ!!!");
			}

			if(hit.collider.name=="PacMan"){
				Beep ();
				Application.OpenURL ("market://details?id=com.Drareren.Kolobock");
			}
			if(hit.collider.name=="Kapitoska"){
				Beep ();
				Application.OpenURL ("market://details?id=com.ZalveVik.Antimatter");
			}
			if(hit.collider.name=="Other"){
				Beep ();
				GameObject.FindGameObjectWithTag("PageOther").SendMessage("SwitchPosition");
				if(pageManager!=null)
					pageManager.PageFadeOut();
			}
			if(hit.collider.name=="Tutorial"){
				Beep ();
				Application.LoadLevel("StartTutorial");
			}

			if(hit.collider.name=="Cube"){
				Force.Add(hit.point,5f,200f);
				Debug.Log("BooM");
			}
		}
	}

	void Beep(){
		// Plays at the camera position cached in Start, so it depends on Start having run.
		AudioSource.PlayClipAtPoint (beepAudio, mainCameraTransform.position);
	}

	void MouseUp(){
		if(Input.GetMouseButtonUp(0)){
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			WhatIsThis(ray);
		}
	}

	/// <summary>
	/// Each step is wrapped so that a missing Admob object or a failed sign-out still reaches
	/// Application.Quit.
	/// </summary>
	void Exit () {
		try{
			GameObject.FindGameObjectWithTag("Admob").GetComponent<Demo_Admob>().ShowInterstitialAd();
		}catch{

		}
		try{
			if(Social.localUser.authenticated)
				((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut();
		}catch{
			
		}
		
		Application.Quit ();
	}

	void LastPlayedLevel(){
		// A saved scene name resumes there, and otherwise the Fader is set to the nextLevel state.
		if(PlayerPrefs.HasKey(MyConst.lastLevel)){
			Application.LoadLevel(PlayerPrefs.GetString(MyConst.lastLevel));
		}else{
			faderGO.GetComponent<Fader>().state = States.nextLevel;
		}
	}
}




public enum States{
start,
refresh,
nextLevel,
none
}
