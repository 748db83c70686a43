using UnityEngine;

public class Scalable : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Covers the whole screen at the resolution present at Start.
		guiTexture.pixelInset = new Rect(0f,0f,Screen.width,Screen.height);
	
	}
}
