/*
 * When the player touches this trigger it becomes a solid physics body, and if it then hits an
 * "Elevator", the player is sent "Death".
 */
using UnityEngine;


public class Enemy : MonoBehaviour {

	public Transform instPoint;

	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Player") {
				collider.isTrigger = false;
				gameObject.AddComponent("Rigidbody");
		}
	}

	void OnCollisionEnter(Collision c){
		if(c.gameObject.tag == "Elevator"){
			GameObject.FindGameObjectWithTag("Player").SendMessage("Death");
		}
	}
}
