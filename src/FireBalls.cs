/*
 * Once running is true, the object moves along vector at speed each frame, and at Start it stops
 * colliding with the "Player" object.
 */
using UnityEngine;

public class FireBalls : MonoBehaviour {

	public Vector3 vector;
	public bool running;
	public float speed;
	void Start(){
		Physics.IgnoreCollision(this.collider, GameObject.FindGameObjectWithTag("Player").collider);
	}

	void Update () {
		if (running) {
			FireBall();
				}
	}

	void FireBall(){
		transform.Translate(vector * speed * Time.deltaTime);
		running = true;
	}
}
