/*
 * Slides each background transform toward endPoint with a frame-rate-scaled Lerp. With isOneSide
 * set, a layer within 0.9 of endPoint jumps back to startPoint; otherwise all layers share
 * nowDirection and swing between the two points.
 */
using UnityEngine;

public class BackgroundParallax : MonoBehaviour
{
	public Transform[] backgrounds;
	public float moveSpeed;
	public Transform startPoint;
	public Transform endPoint;
	public bool isOneSide = true;

	private bool nowDirection;

	void Awake () 
	{
	
	}

	void Start ()
	{

	}

	void Update ()
	{
		if (isOneSide) 
		{
			InOneSide();
		}
		else
		{
			for (int i = 0; i < backgrounds.Length; i++) 
			{
				// One nowDirection flag serves every layer, so the first layer to arrive flips the
				// direction for all of them.
				if (nowDirection == false) 
				{
					if(Vector3.Distance(backgrounds[i].position,endPoint.position) > 0.9f)
					{
						backgrounds[i].position = Vector3.Lerp(backgrounds[i].position, endPoint.position + Vector3.left, moveSpeed * Time.deltaTime);
					}
					else 
					{
						nowDirection = true;
					}
				}
				else
				{
					if(Vector3.Distance(backgrounds[i].position,startPoint.position) > 0.9f)
					{
						backgrounds[i].position = Vector3.Lerp(backgrounds[i].position, startPoint.position + Vector3.right, moveSpeed * Time.deltaTime);
						
					}
					else 
					{
						nowDirection = false;
					}
				}
			}
		}
	}

	private void InOneSide()
	{
		for (int i = 0; i < backgrounds.Length; i++) 
		{
			if (Vector3.Distance(backgrounds[i].position, endPoint.position) > 0.9f) 
			{
				// Each frame covers moveSpeed times deltaTime of the remaining gap, e.g. 2 × 0.02
				// = 4 percent, so the layer slows as it nears endPoint.
				backgrounds[i].position = Vector3.Lerp(backgrounds[i].position, endPoint.position, moveSpeed * Time.deltaTime);
			}
			else 
			{
				backgrounds[i].position = startPoint.position;
			}
		}
	}
}
