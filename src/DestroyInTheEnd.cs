/*
 * Destroys its own object whenever DestroyByAnimationController is called, for example by an
 * animation event.
 */
using UnityEngine;

public class DestroyInTheEnd : MonoBehaviour {

	void DestroyByAnimationController(){
		Destroy (gameObject);
	}
}
