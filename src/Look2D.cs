/*
 * Keeps every "Aye"-tagged object turned toward the player. The eyes are gathered once at Start.
 * Each frame while the player's BlackMove reports isAlive, each eye rotates about z so that its x
 * axis points at the player.
 */
using UnityEngine;

public class Look2D : MonoBehaviour {

	Transform[] eyes;
	Transform player;
	BlackMove blackMove;
	void Start(){
		GameObject[] gos = GameObject.FindGameObjectsWithTag("Aye");
		int counter = 0;
		eyes = new Transform[gos.Length];
		foreach(GameObject go in gos){
			eyes[counter++] = go.transform;
		}
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
		blackMove = GameObject.FindGameObjectWithTag("Player").GetComponent<BlackMove>();
	}

	// Update is called once per frame
	void Update () {
		if(eyes != null && blackMove.isAlive)
		foreach(Transform eye in eyes){
			// Eyes destroyed after Start leave null entries, and these are skipped.
			if(eye == null){
				continue;
			}
			Vector3 dir = player.position - eye.position;
			// If the player is straight above an eye, dir is (0, 1) and the angle is 90 degrees.
			float angle = Mathf.Atan2(dir.y,dir.x) * Mathf.Rad2Deg;
			eye.rotation = Quaternion.AngleAxis(angle,Vector3.forward);
		}
	}
}
