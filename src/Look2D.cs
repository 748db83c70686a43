using UnityEngine;

public class Look2D : MonoBehaviour {

	Transform[] ayes;
	Transform player;
	BlackMove blackMove;
	void Start(){
		GameObject[] gos = GameObject.FindGameObjectsWithTag("Aye");
		int counter = 0;
		ayes = new Transform[gos.Length];
		foreach(GameObject go in gos){
			ayes[counter++] = go.transform;
		}
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
		blackMove = GameObject.FindGameObjectWithTag("Player").GetComponent<BlackMove>();
	}

	// Update is called once per frame
	void Update () {
		// Eyes stop tracking once the player is no longer alive.
		if(ayes != null && blackMove.isAlive)
		foreach(Transform aye in ayes){
			// Skips eyes destroyed since Start; Unity's == null is true for them.
			if(aye == null){
				continue;
			}
			Vector3 dir = player.position - aye.position;
			// Rotates about Z so each eye's +X axis points at the player.
			float angle = Mathf.Atan2(dir.y,dir.x) * Mathf.Rad2Deg;
			aye.rotation = Quaternion.AngleAxis(angle,Vector3.forward);
		}
	}
}
