using UnityEngine;

public class RandMoverForMenu : MonoBehaviour {
	public float speed;
	public Vector2 force;
	// Use this for initialization
	void Start () {
		// A single push at Start, which needs a Rigidbody2D; afterwards only physics moves it.
		rigidbody2D.AddForce(force * speed);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
}
