using UnityEngine;
using GooglePlayGames;

public class ControllIntro : MonoBehaviour {
	public GUITexture gui;
	Fader fader;
	float time;
	public float timer = 2f;
	// Use this for initialization
	void Start () {
		fader = GetComponent<Fader>();
		time = Time.time;
		PlayGamesPlatform.Activate();
		Social.localUser.Authenticate((bool success) => { });
	}
	
	// Update is called once per frame
	void Update () {
		// After timer seconds the fader loads the next build index; set again every frame after
		// that.
		if(Time.time > time + timer){
			fader.state = States.nextLevel;
		}
	}
}
