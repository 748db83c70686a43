/*
 * Mouse or touch samples go through ReadInput into TouchBegan, TouchMoved and TouchEnded, which
 * raycast, store hit points in tracedPoints, move a finger trail and drop preview markers. A
 * release with more than two points has CalculatePath tile them into mass and set touchEnded,
 * which halts input and lets Update walk mass by counter. Both input paths share timer to throttle
 * sampling.
 */
using UnityEngine;
using System;
using System.Collections;
using Random = UnityEngine.Random;

/// <summary>
/// Records points traced on colliders tagged "Finish", then moves along that path repeated
/// multyplierOfPath times and stops at its end, where ControllerGame decides between win and loss.
/// </summary>
public class BlackMove : MonoBehaviour
{
	public AudioClip startT;
	public AudioClip stopT;

	public float movementSpeed;
	public float accuracy;
	public bool isFinished = false;
	public Vector3[] array;
	public Vector3[] mass;
	private int playerMadedTouchCount;
	public int counter;
	public int multyplierOfPath;
	public GameObject trailGO;
	public GameObject previewPoint;
	
	
	bool touchEnded = false;
	float timer;
	TrailRenderer trail;
	public bool isAlive;
	public bool endPoint;
	public Transform groundPoin;
	public float trailTime = 2f;
	public int touchGlobal;
	private ArrayList arraylist = new ArrayList();
	AudioSource audioSource;
	
	bool mouseFirst = true;
	
	// Use this for initialization
	void Start()
	{
		// Starting or extending a trace waits until Time.time passes timer, so the first half
		// second ignores input.
		timer = Time.time + 0.5f;
		isAlive = true;
		trail = trailGO.GetComponent<TrailRenderer>();
		// Buffer for traced points, 300 at first; TouchMoved doubles it when it is full.
		tracedPoints = new Vector3[300];
		touchEnded = false;
		audioSource = this.GetComponent<AudioSource>();
	}
	
	Ray ray;
	RaycastHit hit;
	Vector3[] tracedPoints;
	Vector3 prewInsPoint;
	float x;
	float y;
	
	// Update is called once per frame
	void Update()
	{
		ReadInput();
		
		if(isFinished)
		{
			collider.enabled = false;	
		}
		
		if(isAlive && touchEnded && !endPoint) 
		{
			if(trail.time < trailTime)
			{
				trail.time = trailTime;
			}
			
			// Moves at movementSpeed units per second; counter advances only once within accuracy
			// of the next waypoint.
			transform.position = Vector3.MoveTowards(transform.position, mass[counter+1],movementSpeed*Time.deltaTime);
			
			if(Vector3.Distance(transform.position, mass[counter+1]) < accuracy)
			{
				counter += 1;
			}
			
			// Stopping once counter reaches mass.Length-2 keeps mass[counter+1] in range.
			if(counter > mass.Length-3)
			{
				isFinished = true;
				endPoint = true;
			}
		}
	}
	
	/// <summary>
	/// Snaps to the current waypoint, then rewrites y from counter on so each step falls by the
	/// absolute size of its original y change; e.g. ys 0, 2, 1 become -2, -3, 1, the last point
	/// left unchanged.
	/// </summary>
	void RepathY ()
	{
		transform.position = mass[counter];
		float prew = mass[counter].y;
		
		for(int i = counter; i < mass.Length-1; i ++)
		{
			float temp = mass[i+1].y - mass[i].y;
			
			if(temp >= 0)
				prew -= temp;
			
			else
				prew += temp;
			
			mass[i].y = prew;
		}
	}
	
	/// <summary>
	/// As RepathY, but each step rises.
	/// </summary>
	void RepathYup ()
	{
		transform.position = mass[counter];
		float prew = mass[counter].y;
		
		for(int i = counter; i < mass.Length-1; i ++)
		{
			float temp = mass[i+1].y - mass[i].y;
			
			if(temp >= 0)
				prew += temp;
			
			else
				prew -= temp;
			
			mass[i].y = prew;
		}
	}
	
	
	/// <summary>
	/// Horizontal RepathY: x falls by each step's absolute change.
	/// </summary>
	void RepathX ()
	{
		transform.position = mass[counter];
		float prew = mass[counter].x;
		
		for(int i = counter; i < mass.Length-1; i ++)
		{
			float temp = mass[i+1].x - mass[i].x;
			if(temp >= 0)
				prew -= temp;
			
			else
				prew += temp;
			
			mass[i].x = prew;
		}
	}
	
	
	/// <summary>
	/// As RepathX, but x rises.
	/// </summary>
	void RepathXminus ()
	{
		transform.position = mass[counter];
		float prew = mass[counter].x;
		
		for(int i = counter; i < mass.Length-1; i ++)
		{
			float temp = mass[i+1].x - mass[i].x;
			if(temp >= 0)
				prew += temp;
			
			else
				prew -= temp;
			
			mass[i].x = prew;
		}
	}
	
	void ReadInput()
	{
		if(!touchEnded)
		{
			
			MouseControll();
			
			if(Input.touches.Length > 0)
			{
				for(int i = 0; i < Input.touchCount; i ++)
				{
					// A touch begins a trace only after the delay and with more than two points
					// already counted; TouchBegan resets that count.
					if(Input.GetTouch(i).phase == TouchPhase.Began && Time.time > timer 
					   && playerMadedTouchCount > 2 )
					{
						ray = Camera.main.ScreenPointToRay (Input.GetTouch(i).position);
						TouchBegan(ray);
					}
					
					if(Input.GetTouch(i).phase == TouchPhase.Ended)
					{
						TouchEnded();
					}
					
					if(Input.GetTouch(i).phase == TouchPhase.Moved)
					{
						if(Time.time > timer)
						{
							timer = Time.time + 0.03f;
							ray = Camera.main.ScreenPointToRay (Input.GetTouch(i).position);
							TouchMoved(ray);
						}
					}
				}
			}
		}
	}
	

	
	void MouseControll()
	{
		if(Input.GetMouseButton(0))
		{
			if(Time.time > timer) 
			{
				
				// The first sample while mouseFirst is set goes to TouchBegan; later held frames
				// go to TouchMoved at most every 0.05 s.
				if(mouseFirst)
				{
					mouseFirst = false;
					ray = Camera.main.ScreenPointToRay (Input.mousePosition);
					TouchBegan(ray);
				}
				else
				{
					timer = Time.time + 0.05f;
					ray = Camera.main.ScreenPointToRay (Input.mousePosition);
					TouchMoved(ray);
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			TouchEnded();
		}
	} 
	
	bool playMusicOnce = true;
	
	void TouchBegan(Ray ray)
	{
		// Only "Finish" hits start a trace; the hit point also becomes the reference for preview
		// marker spacing.
		if(Physics.Raycast(ray, out hit) && hit.collider.tag == "Finish")
		{
			trail.time = trailTime;
			transform.position = prewInsPoint = hit.point;
			playerMadedTouchCount = 0;
		}
	}
	
	void TouchEnded()
	{
		// Traces of two or fewer points are discarded, the buffer is reset and the trail is
		// hidden.
		if(playerMadedTouchCount > 2) 
		{
			Destroy(TrailForFinger);
			
			array = new Vector3[playerMadedTouchCount];
			for(int i = 0; i < playerMadedTouchCount;i ++)
			{
				array[i] = tracedPoints[i];
			}
			// CalculatePath sets touchEnded, which stops input and starts the walk in Update.
			CalculatePath();
			
			foreach(GameObject g in arraylist)
			{
				Destroy(g);
			}
			
			audioSource.clip = stopT;
			audioSource.Play();
		}
		else
		{
			playerMadedTouchCount = 0;
			array = null;
			timer = Time.time + 0.05f;
			isAlive = true;
			tracedPoints = new Vector3[300];
			trail.time = 0f;
		}
	}
	
	void TouchMoved(Ray ray)
	{
		if(Physics.Raycast(ray, out hit) && hit.collider.tag == "Finish")
		{
			if(playMusicOnce)
			{
				playMusicOnce = false;
				audioSource.clip = startT;
				audioSource.Play();
			}
			
			MoveFingerTrail(hit.point);
			
			// Post-increment makes count the new point's index; at index 300 the buffer doubles to
			// 600 before the write.
			int count = playerMadedTouchCount ++;
			if(count == tracedPoints.Length)
				Array.Resize(ref tracedPoints, count * 2);
			tracedPoints[count] = hit.point;
			
			// A marker is placed only once the pointer is more than 0.1 from the last one.
			if(Vector3.Distance(tracedPoints[count],prewInsPoint) > 0.1f)
			{
				PreviewPointer(hit.point);
				prewInsPoint = hit.point;
			}
		}
	}
	
	void CalculatePath()
	{
		// Pass j appends the trace shifted right by j times the absolute x span and vertically by
		// j times (last.y minus first.y). E.g. a trace from (0,0) to (3,1) with multyplierOfPath 3
		// gives offsets (0,0), (3,1), (6,2), each copy starting where the previous ends.
		Vector3[] temp = new Vector3[playerMadedTouchCount*multyplierOfPath];
		int p = 0;
		for(int j = 0; j < multyplierOfPath; j ++)
		{
			for(int i = 0; i < array.Length; i ++)
			{
				if(j == 0)
				{
					temp[p++] = array[i];
				}
				
				if(j == 1)
				{
					x = array[0].x - array[array.Length-1].x;
					x = Mathf.Abs(x);
					y = array[0].y - array[array.Length-1].y;
					
					temp[p++] = new Vector3(array[i].x+x,array[i].y-y,array[i].z);
				}
				
				if(j>1)
				{
					x = (array[0].x - array[array.Length-1].x)* j;
					x = Mathf.Abs(x);
					y = (array[0].y - array[array.Length-1].y)* j;
					
					temp[p++] = new Vector3(array[i].x+x,array[i].y-y,array[i].z);
				}
				
			}
		}
		
		mass = temp;
		touchEnded = true;
	}
	
	
	
	public GameObject TrailForFinger;
	GameObject trailTemp;
	int fingerTrailMoves = 0;
	
	void MoveFingerTrail(Vector3 point)
	{
		// True only on the second call, which replaces TrailForFinger with a new instance; other
		// calls move whatever the field holds.
		if(fingerTrailMoves++ == 1)
		{
			TrailForFinger = Instantiate(TrailForFinger,point,Quaternion.identity)as GameObject;
		}
		else
			TrailForFinger.transform.position = point;
		
	}
	
	void PreviewPointer(Vector3 pos)
	{
		// Kept in arraylist so TouchEnded can destroy all markers.
		arraylist.Add(Instantiate(previewPoint,pos,Quaternion.identity));
		
	}
}
