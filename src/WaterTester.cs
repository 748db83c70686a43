/*
 * On each left click, maps the mouse to a world point at the water's depth, then either drops a
 * randomly rotated and scaled copy of objectToInstantiate there or passes the point, force and
 * size to water.ObjectEnteredWater.
 */
using UnityEngine;

public class WaterTester : MonoBehaviour
{
	public Water2D water;
	public float force;
	public int size;
	public GameObject objectToInstantiate;
	
	void Awake ()
	{
	}
	
	void Update ()
	{
		if ( Input.GetMouseButtonDown( 0 ) )
		{
			var instantiationPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, water.transform.position.z - transform.position.z));			
			
			if ( objectToInstantiate != null )
			{
				var obj = Instantiate( objectToInstantiate, instantiationPosition + Vector3.forward * 10f, Quaternion.identity ) as GameObject;
				obj.transform.eulerAngles = new Vector3( 0, -180, Random.Range( 0, 360 ) );
				obj.transform.localScale = Vector3.one * Random.Range( 0.5f, 1.3f );
				// Mass follows scale: 0.5 gives 0.1, 1.3 gives 1.
				obj.rigidbody.mass = Mathf.Lerp( 0.1f, 1f, Mathf.InverseLerp( 0.5f, 1.3f, obj.transform.localScale.x ) );
			}
			else
				water.ObjectEnteredWater( instantiationPosition, force, size, true );
		}
	}
}
