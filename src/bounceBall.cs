/*
 * Tells an entering Player which way to redirect, with this object's name choosing the message.
 */
using UnityEngine;

public class bounceBall : MonoBehaviour {

	void OnTriggerEnter(Collider col){
		if (col.tag=="Player") {
			// Names must match exactly, and any other name sends nothing.
			if(this.name=="Top"){
				col.SendMessage("RepathY");
			}
			if(this.name=="Right"){
				col.SendMessage("RepathX");
			}
			if(this.name=="Left"){
				col.SendMessage("RepathXminus");
			}
			if(this.name=="Table"){
				col.SendMessage("RepathYup");
			}
		}
	}
}
