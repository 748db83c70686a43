/*
 * Sets the Animator's Smile and Sad flags from private methods that are invoked by name.
 */
using UnityEngine;

public class SwithcAnimation : MonoBehaviour {

	public Animator anim;
	void SendSmile(){
		anim.SetBool ("Smile", true);
	}
	void EndSmile(){
		anim.SetBool ("Smile", false);
	}
	void SetSad(){
		anim.SetBool ("Sad", true);
	}
}
