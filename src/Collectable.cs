/*
 * Runs when the player or a bullet enters this trigger: it credits the player by sending "Add",
 * then makes the object a solid body that physics moves by adding a Rigidbody if it has none.
 */
using UnityEngine;

public class Collectable : MonoBehaviour {

	public Transform instPoint;
	GameObject[] mass;
	bool once;
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Player" || col.gameObject.tag == "Bullet") {
			if(!once){
				Debug.Log("Collected");
				if(col.gameObject.tag == "Player"){
					col.SendMessage("Add");
				}
				else{
					GameObject.FindGameObjectWithTag("Player").SendMessage("Add");
				}
				collider.isTrigger = false;
			if(!rigidbody){
			gameObject.AddComponent("Rigidbody");
				}
			}
		}
	}


}
