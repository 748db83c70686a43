/*
 * The "SwitchPosition" message toggles this panel. If it is shown, the panel slides right until it
 * is off screen; if not, it slides in to neededX. isShowed changes only when a slide finishes.
 */
using UnityEngine;

public class GuiRepresentNotificator : MonoBehaviour {
	public float neededX;
	public float speed;
	public float waitTime;
	bool start;
	bool slideOut;
	[HideInInspector]
	public bool isShowed;
	void Update(){
		if (start) {
				SlideIn();
		}
		if(slideOut){
				SlideOut();
		}
	}
	
	void SlideIn(){
		Vector3 pos = transform.position;
		if ((pos.x - neededX)>0.03f) {
				// It aims one unit past neededX so that the 0.03 threshold is passed instead of
				// being approached forever.
				pos.x = Mathf.Lerp (pos.x, neededX-1, Time.deltaTime * speed);
				transform.position = pos;
		}
		else {
				isShowed = true;
				start = false;
		}
	}
	
	void SlideOut(){
		Vector3 pos = transform.position;

		// The panel moves toward x = 25 and stops once x passes 21.5.
		if ((pos.x-20)<1.5f) {
				pos.x = Mathf.Lerp (pos.x, 25, Time.deltaTime * speed);
				transform.position = pos;
		}
		else {
				isShowed = false;
				slideOut = false;
		}
	}

	void SwitchPosition(){
		if (isShowed) {
			slideOut = true;
		}
		else{
			start = true;
		}
	}
}
