using UnityEngine;

/// <summary>
/// While enabled, zooms the GUIText on this object up toward maxSize.
/// </summary>
public class GuiTextZoomFX : MonoBehaviour {
	public float speed = 2f;
	public float maxSize = 40f;
	GUIText text;
	float size;

	void Start(){
		text = GetComponent<GUIText>();
		size = text.fontSize;
	}

	void Update(){
		size = Mathf.Lerp(size, maxSize, speed * Time.deltaTime);
		text.fontSize = (int)size;
	}
}
