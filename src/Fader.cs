/*
 * Fades a full-screen GUITexture according to state, which other scripts set. In start it fades
 * toward clear until alpha is 0.05 or less, then hides the texture and switches to none. In
 * refresh or nextLevel it shows the texture and fades it toward opaque until alpha reaches 0.95,
 * then reloads the current scene or loads the next build index and switches to none.
 */
using UnityEngine;

public class Fader : MonoBehaviour {

	public float fadeSpeed = 1.5f;
	public States state;
	public bool sceneStarting = true;
	public bool endSceneActivator; //For Ending with the last lvl
	void Awake(){
		state = States.start;
		endSceneActivator = false;
		guiTexture.pixelInset = new Rect(0f,0f,Screen.width,Screen.height);
	}

	void Update () {//simple states machine
		switch (state) {
				case States.start : 
					StartScene();
					break;
				case States.refresh : 
					EndScene(true);
					break;
				case States.nextLevel : 
					EndScene(false);
					break;
				case States.none : 
					break;
				default :break;
		}
		Debug.Log (state.ToString ());
	}
	void FadeToClear(){//make clear
		// Each frame it closes a fraction of the remaining gap: at fadeSpeed 1.5 and 60 fps that
		// is about 2.5%, so the color only gets near its target, and the thresholds end the fade.
		guiTexture.color = Color.Lerp(guiTexture.color,Color.clear,fadeSpeed*Time.deltaTime);
	}
	
	void FadeToBlack(){//make black but not hardly
		// Color.white has alpha 1, so alpha rises toward the 0.95 check in EndScene.
		guiTexture.color = Color.Lerp(guiTexture.color,Color.white,fadeSpeed*Time.deltaTime);
	}


	public void StartScene(){//level starting
		FadeToClear();
		if(guiTexture.color.a <= 0.05f){
			guiTexture.color = Color.clear;
			guiTexture.enabled = false;
			sceneStarting = false;
			state = States.none;
		}
	}


	public void EndScene(){//the end of lvl
		guiTexture.enabled = true;
		FadeToBlack();
		if(guiTexture.color.a >= 0.95f){
			guiTexture.color = Color.black;
			Application.LoadLevel ("intro");
			state = States.none;
		}
	}

	public void EndScene(bool isNeedReload){//the end of lvl
		guiTexture.enabled = true;
		FadeToBlack();
		if(guiTexture.color.a >= 0.95f){
		if(isNeedReload){
					Application.LoadLevel(Application.loadedLevel);
				}
				else{
					Application.LoadLevel (Application.loadedLevel+1);
				}
			// Switching to none stops Update from calling EndScene and loading the scene again on
			// later frames.
			state = States.none;
		}
	}


}
