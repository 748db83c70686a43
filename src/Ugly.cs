/*
 * When the Player enters this trigger, spawns two flash effects at set points and sends SetSad to
 * the player.
 */
using UnityEngine;

public class Ugly : MonoBehaviour {
	public GameObject flash;
	public Transform instantiatePoint;
	public Transform instantiatePoint1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider c){
		if (c.tag == "Player") {
			Instantiate (flash, instantiatePoint.position, instantiatePoint.rotation);
			(Instantiate (flash, instantiatePoint1.position, instantiatePoint1.rotation) as GameObject).transform.localScale=new Vector3(-1f,1f,1f);
			c.SendMessage("SetSad");
		}
	}


}
