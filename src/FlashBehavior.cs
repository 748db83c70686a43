using UnityEngine;

public class FlashBehavior : MonoBehaviour {
	public GameObject deathTree;
	public float speed;
	Transform trans;
	// Use this for initialization
	void Start () {
		trans = GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
		trans.Translate (Vector3.up * speed * Time.deltaTime);
	}
	void OnTriggerEnter2D(Collider2D c){
		if (c.gameObject.tag == "Trees") {
			Destroy (c.gameObject);
			// Destroy is deferred to frame end, so the tree's pose is still readable here.
			Instantiate(deathTree,c.transform.position,c.transform.rotation);
				}
	}
}
