using UnityEngine;

public class Behavior : MonoBehaviour {

	public float radius;
	Collider[] hitColliders;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Every frame, each collider tagged "Enemy" within radius gets SendSmile, which must have
		// a receiver.
		hitColliders = Physics.OverlapSphere (transform.position, radius);
		if (hitColliders.Length != 0) {
			foreach(Collider c in hitColliders){
				if(c.tag == "Enemy"){
					c.SendMessage("SendSmile");
				}
			}
		}
	}
}
