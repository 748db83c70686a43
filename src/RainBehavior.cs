/*
 * When a raindrop hits "Trees" or "Ground", it tells trees to "GrowUp", detaches the hit object's
 * root, hides itself and is replaced by a rainSplash.
 */
using UnityEngine;

public class RainBehavior : MonoBehaviour {

	public GameObject rainSplash;
	float timer;
	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.tag == "Trees" || col.tag == "Ground") {
			if(col.tag == "Trees"){
				col.SendMessage("GrowUp");
				}
			col.gameObject.transform.root.parent = null;
			gameObject.renderer.enabled = false;

			// Destroy takes effect at the end of the frame, so the next line can still read this
			// object's position.
			Destroy(this.gameObject);
			Instantiate(rainSplash,this.transform.position,Quaternion.identity);
		}
	}
}
