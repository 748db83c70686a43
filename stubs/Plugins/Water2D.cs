// Replacement for the water asset: a row of surface points across the water's width, each a damped
// spring that swings back to rest.
using System.Linq;
using UnityEngine;

public class Water2D : MonoBehaviour {
	public float width = 10f;
	public float stiffness = 20f;
	public float damping = 2f;
	public float[] heights = new float[40];
	float[] speeds = new float[40];

	public void ObjectEnteredWater(Vector3 position, float force, int size, bool splash) {
		float spacing = width / (heights.Length - 1);
		float left = transform.position.x - width / 2;
		foreach (int i in Enumerable.Range(0, heights.Length).OrderBy(i => Mathf.Abs(left + i * spacing - position.x)).Take(size)) {
			speeds[i] -= force;
		}
	}

	void Update() {
		for (int i = 0; i < heights.Length; i++) {
			speeds[i] += (-stiffness * heights[i] - damping * speeds[i]) * Time.deltaTime;
			heights[i] += speeds[i] * Time.deltaTime;
		}
	}
}
