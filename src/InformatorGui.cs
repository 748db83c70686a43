/*
 * Shows message in the GUIText at Start and moves the object along direction at speed units per
 * second, in its local space.
 */
using UnityEngine;

public class InformatorGui : MonoBehaviour {

	public Vector3 direction;
	public float speed;
	public string message;
	Transform thisTrans;
	GUIText thisText;

	void Start(){
		thisTrans = transform;
		thisText = GetComponent<GUIText>();
		thisText.text = message;
	}

	// Update is called once per frame
	void Update () {
		thisTrans.Translate(direction * speed * Time.deltaTime);
	}
}
