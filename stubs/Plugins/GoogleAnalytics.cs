// Stand-in for the analytics service: logs each screen instead of sending it.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {
	public static GoogleAnalytics instance;

	void Awake() {
		instance = this;
	}

	public void LogScreen(string title) {
		Debug.Log("Analytics screen " + title);
	}
}
