/*
 * Holds the player's coin count and its end-of-level reactions. Other scripts send it "Add", "Win"
 * or "Death". Win and Death play a clip, set the text, flag BlackMove and move groundPoin to the
 * ball. After endWaitTimer they set the fader to nextLevel or refresh.
 */
using UnityEngine;

public class PlayerBall : MonoBehaviour {

	AudioSource audioSource;//SourceOfSounds
	public AudioClip win;//win
	public AudioClip loose;//loose
	public GUIText _guiText;
	public int collectedCoints;
	public float waitTimeAnimChenger;
	float timer;
	public GameObject faderObject;
	[HideInInspector]
	public Fader fader;
	public float endWaitTimer = 2f;
	BlackMove blackMove;
	bool once = true;
	void Start () {
		audioSource = GetComponent<AudioSource>();
		timer = Time.time + waitTimeAnimChenger;
		blackMove = GetComponent<BlackMove>();
		fader = faderObject.GetComponent<Fader>();
	}

	void Win(){
		audioSource.volume = 0.3f;
		audioSource.clip = win;
		audioSource.Play();
		_guiText.text = "You Win";
		blackMove.isFinished = true;
		blackMove.groundPoin.position = transform.position;
		blackMove.endPoint = true;
		// Scheduling the call lets the win sound and text show before the fade starts, for example
		// 2 seconds with the default endWaitTimer.
		Invoke("StartFaderNextLevel",endWaitTimer);
	}
	void Death(){
		// once stops repeated "Death" messages from counting the failure or replaying the sound
		// more than once.
		if (once) {
			once = false;
			// The counter is incremented only if the key already exists, and ControllerGame writes
			// it as 0 on a win.
			if (PlayerPrefs.HasKey (MyConst.fromTheFirstTime)) {
				int from = PlayerPrefs.GetInt (MyConst.fromTheFirstTime);
				PlayerPrefs.SetInt (MyConst.fromTheFirstTime, from + 1);
			}
			audioSource.volume = 0.3f;
			audioSource.clip = loose;
			audioSource.Play ();
			blackMove.isAlive = false;
			_guiText.text = "You Loose";
			blackMove.groundPoin.position = transform.position;
			blackMove.endPoint = true;
			Invoke ("StartFaderRefresh", endWaitTimer);
		}
	}

	void Add(){
		collectedCoints++;
	}

	void StartFaderNextLevel(){
		fader.state = States.nextLevel;
	}
	void StartFaderRefresh(){
		fader.state = States.refresh;
	}

}
