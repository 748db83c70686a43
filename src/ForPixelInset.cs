using UnityEngine;

public class ForPixelInset : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Width follows the screen only at Start; resolution changes later are not applied.
		guiTexture.pixelInset =  new Rect(0f,8f,Screen.width,-36f);
	}
}
