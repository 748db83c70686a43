/*
 * Destroys any object that collides with this one, whatever its tag.
 */
using UnityEngine;

public class DesrtroyByTouc : MonoBehaviour {

	void OnCollisionEnter(Collision c){
		Destroy (c.gameObject);
	}
}
