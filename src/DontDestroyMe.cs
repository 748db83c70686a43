using UnityEngine;

public class DontDestroyMe : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () {
		
		DontDestroyOnLoad(gameObject);		//this means that until this object is destroyed, this object will not be destroyed on loading new map
	
	}
}
