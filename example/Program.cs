// The start: the engine's player part. It builds the scenes as the scene loader would, runs the intro
// and the menu, draws a path through the screen points given as "x,y" (by default one through the
// coins) and runs the level to its end.
using System.Linq;
using UnityEngine;

Scenes.Install();
Application.LoadLevel(0);
while (Application.loadedLevel != 1) {
	Host.Frame();
}
Host.Run(1);
Scenes.Click(400, 240);
while (Application.loadedLevel != 2) {
	Host.Frame();
}
var points = args.Select(a => a.Split(',')).Select(p => new Vector3(float.Parse(p[0]), float.Parse(p[1]), 0)).ToArray();
var text = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerBall>()._guiText;
Scenes.Drag(60, points.Length > 1 ? points : Scenes.throughCoins);
int loads = Host.log.Count;
while (Host.log.Skip(loads).All(l => !l.StartsWith("Loaded level")) && Time.time < 120) {
	Host.Frame();
}
System.Console.WriteLine(text.text + "; then " + Host.log.Last(l => l.Contains("Loaded level") || l.Contains("can't")));

/// <summary>
/// The game's scenes, in build order, as the scene loader would make them.
/// </summary>
public static class Scenes {
	public static Vector3[] throughCoins = { new Vector3(100, 240, 0), new Vector3(700, 240, 0) };

	public static void Install() {
		Host.scenes.Add(("intro", Intro));
		Host.scenes.Add(("MenuMain", Menu));
		Host.scenes.Add(("Level1", Level));
		Host.scenes.Add(("Level2", Level));
	}

	public static GameObject Make(string name, string tag, float x, float y, float size = 1, bool active = true) {
		var go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, 0);
		go.transform.localScale = Vector3.one * size;
		go.SetActive(active);
		return go;
	}

	static GameObject Camera() {
		var go = Make("Main Camera", "MainCamera", 0, 0);
		go.transform.position = new Vector3(0, 0, -10);
		go.AddComponent<Camera>();
		return go;
	}

	static GameObject Fader() {
		var go = Make("Fader", "Fader", 0, 0);
		go.AddComponent<GUITexture>();
		go.AddComponent<Fader>();
		return go;
	}

	public static void Intro() {
		Camera();
		Fader().AddComponent<ControllIntro>();
	}

	public static void Menu() {
		Camera();
		Fader();
		Make("Touch", "Untagged", 0, 0).AddComponent<touch>();
		Make("START", "Buttons", 0, 0, 2).AddComponent<Collider>();
	}

	public static void Level() {
		Camera();
		var fader = Fader();
		Finish();
		var ball = Make("Ball", "Player", 0, -4, 0.5f);
		ball.AddComponent<Collider>();
		ball.AddComponent<TrailRenderer>();
		ball.AddComponent<AudioSource>();
		var move = ball.AddComponent<BlackMove>();
		move.movementSpeed = 5;
		move.accuracy = 0.1f;
		move.multyplierOfPath = 2;
		move.trailGO = ball;
		move.previewPoint = Make("PreviewPoint", "Untagged", 0, 0, 0.1f, false);
		move.TrailForFinger = Make("FingerTrail", "Untagged", 0, 0, 0.1f, false);
		move.groundPoin = Make("GroundPoint", "Untagged", 0, 0).transform;
		move.startT = new AudioClip { name = "start" };
		move.stopT = new AudioClip { name = "stop" };
		var player = ball.AddComponent<PlayerBall>();
		player.win = new AudioClip { name = "win" };
		player.loose = new AudioClip { name = "loose" };
		player._guiText = Make("Text", "Untagged", 0.5f, 0.9f).AddComponent<GUIText>();
		player.faderObject = fader;
		var game = Make("Game", "Untagged", 0, 0);
		game.AddComponent<GoogleAnalytics>();
		game.AddComponent<ControllerGame>().playerGO = ball;
		foreach (float x in new[] { -3f, 0f, 3f }) {
			var coin = Make("Coin", "Coint", x, 0, 0.5f);
			coin.AddComponent<Collider>().isTrigger = true;
			coin.AddComponent<Collectable>();
		}
	}

	static GameObject Finish() {
		var go = Make("Surface", "Finish", 0, 0);
		go.transform.localScale = new Vector3(20, 12, 0.1f);
		go.AddComponent<Collider>();
		return go;
	}

	public static void Click(float x, float y) {
		Host.mousePosition = new Vector3(x, y, 0);
		Host.mouseHeld = true;
		Host.Frame();
		Host.mouseHeld = false;
		Host.Frame();
	}

	/// <summary>
	/// Holds the mouse down on the first point, moves it to each next one in the given frames, and lets go.
	/// </summary>
	public static void Drag(int frames, params Vector3[] points) {
		Host.mousePosition = points[0];
		Host.mouseHeld = true;
		Host.Run(0.6f);
		for (int i = 1; i < points.Length; i++) {
			for (int f = 1; f <= frames; f++) {
				Host.mousePosition = Vector3.Lerp(points[i - 1], points[i], f / (float)frames);
				Host.Frame();
			}
		}
		Host.mouseHeld = false;
		Host.Frame();
	}
}
