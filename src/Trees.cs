/*
 * Sets GrowUp on its Animator, or disables the Animator and sends Add to the Player-tagged object.
 */
using UnityEngine;

public class Trees : MonoBehaviour {
	void GrowUp(){
		gameObject.GetComponent<Animator> ().SetBool ("GrowUp", true);
	}
	void DestroyAnimator(){
		gameObject.GetComponent<Animator> ().enabled = false;
		GameObject.FindGameObjectWithTag ("Player").SendMessage ("Add");
	}
}
