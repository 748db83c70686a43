using UnityEngine;

public class OverLap : MonoBehaviour {

	private bool once = true;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		if (!collider.isTrigger && once) {
			// Cleared so the blast runs only once.
			once = false;

			var hits = Physics.OverlapSphere(transform.position, 1);
			foreach(var hit in hits) {
				// Colliders without a FireBall receiver are skipped silently.
				hit.SendMessage("FireBall", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
