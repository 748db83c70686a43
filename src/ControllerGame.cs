/*
 * Ends a level in a win or a loss. Start logs the level and language to analytics, saves the level
 * name, and counts the "Coint" objects. Each frame, except while the fader is reloading or in
 * "MenuMain", it compares that count with PlayerBall.collectedCoints. Once every coin is
 * collected, it shows an ad, reports scores, achievements and the first-try result, resets the
 * first-try counter and sends "Win". If the path has finished with coins left, it waits 15
 * seconds, increments the counter and sends "Death".
 */
using UnityEngine;

public class ControllerGame : MonoBehaviour {

	public GameObject playerGO;
	PlayerBall player;
	BlackMove bm;
	bool sendOnlyOnce = true;
	bool once = true;
	bool once2 = true;
	public float waitTimer;
	GameObject[] coints;
	void Start () {
		ReportStatus ();
		SaveProgress ();
		player = playerGO.GetComponent<PlayerBall>();
		// The count is taken once at Start, so coins created later never raise the number needed
		// to win.
		coints = GameObject.FindGameObjectsWithTag ("Coint"); 
		bm = playerGO.GetComponent<BlackMove> ();
	}
	
	void Update () {
		if(player.fader.state != States.refresh && Application.loadedLevelName != "MenuMain"){
			if (coints.Length <= player.collectedCoints && sendOnlyOnce) {
				sendOnlyOnce = false;
				ShowIntesAd();
					SendLengthOfPath();
					IfSuccesFromTheFirtTime();
					SendToGoogle();
				// This reset must come after IfSuccesFromTheFirtTime, which reads the counter's
				// old value to decide the first-try score.
				PlayerPrefs.SetInt(MyConst.fromTheFirstTime,0);
				playerGO.SendMessage ("Win");
			}
			if (coints.Length > player.collectedCoints && bm.isFinished) {
				if(once){
					once = !once;
					// The deadline is set only on the first frame the path is finished, so the
					// grace period stays a fixed 15 seconds.
					waitTimer = Time.time + 15; 
				}
				if(Time.time > waitTimer && once2){
					once2 = false;
					if(PlayerPrefs.HasKey(MyConst.fromTheFirstTime)){
						int from = PlayerPrefs.GetInt(MyConst.fromTheFirstTime);
						PlayerPrefs.SetInt(MyConst.fromTheFirstTime,from + 1);
					}
					
					playerGO.SendMessage ("Death");
				}
			}
		}

	}
	void ReportStatus(){
		if(GoogleAnalytics.instance){
			GoogleAnalytics.instance.LogScreen ("Level Name :" + Application.loadedLevelName);
			GoogleAnalytics.instance.LogScreen ("Language :" + Application.systemLanguage.ToString());
		}
	}
	void ShowIntesAd(){
		try {
			// Scenes with a build index below 4 never show an interstitial ad.
			if(Application.loadedLevel < 4){
				return;
			}
			GameObject.FindGameObjectWithTag ("Admob").GetComponent<Demo_Admob>().ShowInterstitialAd();
		}
	catch {
		
		}
	}

	void SendLengthOfPath(){
		if (Social.localUser.authenticated) {
			Social.ReportScore (bm.mass.Length, "LEADERBOARD_ID_PATH_LENGTH", (bool success) => { });
		}
	}
	void SendToGoogle(){
		if (Social.localUser.authenticated) {
				sendOnlyOnce = false; 
			Social.ReportProgress("ACHIEVEMENT_ID_1",coints.Length * 2,(bool success) => { });

			Social.ReportProgress("ACHIEVEMENT_ID_2",coints.Length * 2,(bool success) => { });
		}
	}
	void SendToGoogleFTFT(){
		if (Social.localUser.authenticated) {
			// The score grows with coins and level index: 5 coins on level 6 gives 5 * 10 * 6 =
			// 300.
			Social.ReportScore(coints.Length* 10 *  Application.loadedLevel,"LEADERBOARD_ID_FIRST_TRY",(bool success) => { });		
		}
	}
	void SaveProgress(){
		PlayerPrefs.SetString(MyConst.lastLevel,Application.loadedLevelName);
	}
	void IfSuccesFromTheFirtTime(){
		if(PlayerPrefs.HasKey(MyConst.fromTheFirstTime)){
			int from = PlayerPrefs.GetInt(MyConst.fromTheFirstTime);
		   // Zero means no failure has been counted since a win last reset the key.
		   if(from == 0){
				SendToGoogleFTFT();
				}		
			}
	}
}
