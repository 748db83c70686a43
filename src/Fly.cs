using UnityEngine;

public class Fly : MonoBehaviour {

	Transform trans;
	// Use this for initialization
	void Start () {
		trans = GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
		// Drifts left one world unit per second at any frame rate.
		trans.position += Vector3.left * Time.deltaTime;
	}
}
