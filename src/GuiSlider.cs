/*
 * Animates a slider once. After waitTime it slides in to neededX, waits waitTime again, then
 * slides out toward x = 2. At the end it can enable GuiTextZoomFX on prefNotificator, then
 * destroys its own object. The slide-in check expects the slider to start to the right of neededX.
 */
using UnityEngine;

public class GuiSlider : MonoBehaviour {
	public bool isNeedNotifi;
	public GameObject prefNotificator;
	public float neededX;
	public float speed;
	public float waitTime;
	bool start;
	bool slideOut;
	float timer;

	void Start(){
		start = true;
		slideOut = false;
		timer = Time.time + waitTime;
	}
	void Update(){
		if(start && Time.time > timer){
			SlideIn();
		}
		if(slideOut && Time.time > timer){
			SlideOut();
		}
	}

	void SlideIn(){
		Vector3 pos = transform.position;
		if((pos.x-neededX) > 0.03f){
			// Each step moves a Time.deltaTime fraction of the remaining distance, so the 0.03
			// threshold ends the slide.
			pos.x = Mathf.Lerp(pos.x,neededX,Time.deltaTime);
			transform.position = pos;
		}
		else{
			// Restarting the timer makes the slider wait waitTime before Update starts the slide
			// out.
			timer = Time.time + waitTime;
			slideOut = true;
			start = false;
		}
	}
	void SlideOut(){
		Vector3 pos = transform.position;
		// Moves toward x = 2 until it is within 0.03 of it.
		if((2-pos.x) > 0.03f){
			pos.x = Mathf.Lerp(pos.x,2,Time.deltaTime);
			transform.position = pos;
		}
		else{
			slideOut = false;
			if(isNeedNotifi){
				prefNotificator.GetComponent<GuiTextZoomFX>().enabled = true;
			}
			Destroy(this.gameObject);
		}
	}
}
