using UnityEngine;
/// <summary>
/// Records a finger path on surfaces tagged "Finish", draws it with the LineRenderer, and once the
/// touch ends repeats it five times into mass for MoveAlongPath.
/// </summary>
public class Drawable : MonoBehaviour {

	public Color color01,color02;//Colors for a line
	int currentTouch;// Check a Touch
	Vector3 startPoint;
	Vector3[] movePoint;//Array of way in linerenderer
	int counter;//counter of touches
	int lastInt;//variable for FORS
	LineRenderer lineRenderer;
	public float speed;//Speed of movingObject
	public Material material;//material for LineRenderer
	bool ended;//Check the end of way
	public Vector3[] array;//variable instead of CounterForFOR
	public Vector3[] mass;//Mass contain final way for moving Object
	public int counter2;//counter for moveing Object
	Ray ray;
	RaycastHit hit;
	int counterNew;//counter of final way
	public int integet;//counter of final way
	void Start(){
		ended = false;
		counter = 0;
		lineRenderer = gameObject.AddComponent<LineRenderer>();//add LineRenderer component
		lineRenderer.SetColors (color01, color02);//Set color of Line
		lineRenderer.material = material;//Set material on LineRenderer
		lineRenderer.SetWidth (0.1f, 0.1f);//Set width of line
		movePoint = new Vector3[50];//Long of way
	}
	void Update () {
		if (Input.touchCount > 0) {//Check screen for touch
			for(int i = 0;i < Input.touchCount;i++){
				// currentTouch always equals i, so touches are handled in the order Input reports
				// them.
				currentTouch = i;//if Input.touchCount = 1 => currentTouch = 0, if Input.touchCount = 2 => currentTouch = 1
				Debug.Log("Touch founded");
				Touch a = Input.GetTouch (currentTouch);//get One Touch
				if ( a.phase == TouchPhase.Began) {//if touch began maked
					ray = Camera.main.ScreenPointToRay(Input.GetTouch (i).position);
					if(Physics.Raycast(ray,out hit)&& hit.collider.tag == "Finish"){
						transform.position = hit.point;
					}
					ended = false;//flag of way = false
					movePoint = null;
					// A new touch drops the old buffer and starts a 100-point one, which grows as needed.
					movePoint = new Vector3[100];//new way
					counter = 0;
				}
				if(a.phase == TouchPhase.Moved){//if finger on screen and he moved than...
					ray = Camera.main.ScreenPointToRay(Input.GetTouch (i).position);
					if(Physics.Raycast(ray,out hit)&& hit.collider.tag == "Finish"){
						// Only moves whose ray hits a "Finish" collider add a point.
						if(counter == movePoint.Length)
							System.Array.Resize(ref movePoint, counter * 2);
						movePoint[counter++] = hit.point;
					}
				}
				if (Input.GetTouch (i).phase == TouchPhase.Ended) {
					lastInt = counter;//store count of touches
					BuildPath ();//start method
				}
			}
		}
		if (movePoint != null) {
			//DRAW
			if(movePoint.Length > 3){

				if(ended == true){

					MoveAlongPath();
				}
				else {
					Draw();
				}
			}
		}
	}
	void Draw(){
		lineRenderer.SetVertexCount (counter);//Count of Vertexies
		for (int i = 0;i < counter;i++) {
			lineRenderer.SetPosition(i, movePoint[i]);	//finall drawing
		}

	}
	void BuildPath(){//final way
		array = new Vector3[lastInt];//Mass For Store Touches
		for(int i = 0;i < lastInt;i++){
			array[i] = movePoint[i];//storing
		}

		if (array != null) {
				// Paths of fewer than three points never set ended, so Update keeps drawing.
				if(array.Length > 2){
				// Five copies back to back: k = 0 keeps the points, k >= 1 sets x to (x + last x)
				// * k. With x = 1 and last x = 3, k = 2 gives 8.
				Vector3[] vecMass = new Vector3[5*lastInt];//Mass For the main way of Object
				int counter = 0;
				integet = 0;
				counter2 = 0;
				for(int k = 0;k < 5; k++){//x asis number of transform object
					
						for (int j = 0;j < array.Length;j++){//Y asis Arra
						if(k > 0){
									vecMass[counter]=new Vector3((array[j].x+array[array.Length-1].x)*k,array[j].y,array[j].z);
									counter++;
							// integet counts points written and bounds the loop in MoveAlongPath.
							integet++;
						}
						if(k == 0){
							vecMass[counter]=array[j];
							counter++;
							integet++;
						}
								}
							mass = vecMass;
							// Switches Update from Draw to MoveAlongPath.
							ended = true;
						}
				lineRenderer.SetVertexCount (integet);
					
				
			}
		}
	}
	/// <summary>
	/// Eases every point toward the point after counter2; counter2 advances once point i is within
	/// 0.001 of mass[counter2].
	/// </summary>
	void MoveAlongPath(){//movement of Object (AntiMatter)
		for (int i = 0; i < integet; i++) {
			if(counter2 < integet - 1 ){
				mass[i] = Vector3.Lerp(mass[i],mass[counter2+1],speed * Time.deltaTime);
				if(Vector3.Distance(mass[i],mass[counter2])<0.001f){
					counter2++;
				}
				lineRenderer.SetPosition ( i,mass[i]);	//finall drawing
			}
		}
	}
}
