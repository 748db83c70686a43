/*
 * At Start it casts a ray from the screen point chosen by to and moves the object to where the ray
 * hits a "Finish" collider. If nothing is hit, the position does not change.
 */
using UnityEngine;

public class SwitchToRightPosition : MonoBehaviour {

	public To to;
	RaycastHit hit;
	Ray ray;
	// Use this for initialization
	void Start () {
				SetPosition ();
		}
	
	void SetPosition(){
			switch(to){
				case To.top: SetTo(new Vector3(Screen.width/2,Screen.height,0));
						break;
				case To.left : SetTo(new Vector3(0,Screen.height/2,0));
						break;
				// right aims at the top-right screen corner, not at the middle of the right edge.
				case To.right: SetTo(new Vector3(Screen.width,Screen.height,0));
						break;
				}
		}

	void SetTo(Vector3 position){
		ray = Camera.main.ScreenPointToRay(position);
		if(Physics.Raycast(ray,out hit)&& hit.collider.tag == "Finish"){
			transform.position = hit.point;
		}
	}
}
