using UnityEngine;

/// <summary>
/// Pushes every Rigidbody whose collider lies within radius of point away from it, weaker with distance.
/// </summary>
public class Force {

	public static void Add(Vector3 point, float radius, float power){
		foreach(Collider c in Physics.OverlapSphere(point, radius)){
			if(c.rigidbody){
				c.rigidbody.AddExplosionForce(power, point, radius);
			}
		}
	}
}
