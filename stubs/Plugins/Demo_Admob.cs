// Stand-in for the ad service: logs the interstitial ad instead of showing it.
using UnityEngine;

public class Demo_Admob : MonoBehaviour {
	public void ShowInterstitialAd() {
		Debug.Log("Interstitial ad shown");
	}
}
