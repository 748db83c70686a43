/*
 * Drives the game's scenes through a simulated host and checks the level flow: the intro fader,
 * the path a player traces, winning by passing every coin, losing on a timer, and an enemy kill.
 * World is the shared base class. Its constructor resets the host and reinstalls the scenes, so
 * each test starts empty, and its static helpers load a level, build tagged objects, find
 * components by tag, count log lines and feed one touch. Tests then advance time with Host.Run or
 * Host.Frame and assert on component fields and on the host's log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world with the example's scenes, and loads the one it needs.
/// </summary>
public class World {
	/// <summary>
	/// xUnit builds a new instance for each test, so this reset runs before every Fact.
	/// </summary>
	public World() {
		Host.Reset();
		Scenes.Install();
	}

	/// <summary>
	/// Steps one frame after loading, so the new scene has run once before a test looks up its
	/// objects.
	/// </summary>
	public static void Load(int index) {
		Application.LoadLevel(index);
		Host.Frame();
	}

	public static GameObject With<T>(string name, string tag, float x, float y, float size = 1) where T : Component, new() {
		var go = Scenes.Make(name, tag, x, y, size);
		go.AddComponent<T>();
		return go;
	}

	public static T Find<T>(string tag) where T : Component => GameObject.FindGameObjectWithTag(tag).GetComponent<T>();

	/// <summary>
	/// Counts exact matches only, which lets a test check that a load or report happened exactly
	/// once.
	/// </summary>
	public static int Logged(string line) => Host.log.Count(l => l == line);

	/// <summary>
	/// Replaces the whole touch list with this single touch, then steps one frame so the scene
	/// reads it.
	/// </summary>
	public static void Touch(TouchPhase phase, float x, float y) {
		Host.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
		Host.Frame();
	}
}

public class GameTests : World {
	[Fact]
	public void IntroFadesInThenLoadsTheMenu() {
		Load(0);
		var fader = Find<Fader>("Fader");
		// The fader is in start right after load, reaches none by 1.9 s, and by a further 2.5 s
		// the menu (level 1) has been loaded.
		Assert.Equal(States.start, fader.state);
		Host.Run(1.9f);
		Assert.Equal(States.none, fader.state);
		Host.Run(2.5f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void FaderReloadsAndEndSceneLoadsIntro() {
		Load(1);
		Find<Fader>("Fader").state = States.refresh;
		Host.Run(2.5f);
		// Two lines are expected: one from Load(1) and one from the reload that the refresh state
		// triggers.
		Assert.Equal(2, Logged("Loaded level 1 MenuMain"));
		var fader = Find<Fader>("Fader");
		fader.state = States.none;
		// Calls EndScene every frame until the level changes, with a 150-frame cap so a failure
		// cannot hang the run.
		for (int i = 0; i < 150 && Application.loadedLevel == 1; i++) {
			fader.EndScene();
			Host.Frame();
		}
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TracedPathIsRepeatedAndFollowed() {
		Load(2);
		var move = Find<BlackMove>("Player");
		Scenes.Drag(60, Scenes.throughCoins);
		int n = move.array.Length;
		Assert.True(n > 2);
		// mass holds the traced path twice. Its second copy is shifted by last minus first, so
		// with array (0,0),(1,0),(2,1) the shift is (2,1) and mass[4] is (3,1).
		Assert.Equal(2 * n, move.mass.Length);
		var shift = move.array[n - 1] - move.array[0];
		Assert.Equal(move.array[1].x + shift.x, move.mass[n + 1].x, 3);
		Assert.Equal(move.array[1].y + shift.y, move.mass[n + 1].y, 3);
		Host.Run(0.5f);
		Assert.InRange(move.transform.position.x, -3.9f, -3.6f);
	}

	[Fact]
	public void ShortTraceIsDroppedAndCanBeDrawnAgainAtAnyLength() {
		Load(2);
		var move = Find<BlackMove>("Player");
		// A 4-step drag over 60 pixels is discarded and leaves array null, yet a later 1000-step
		// drag is still accepted.
		Scenes.Drag(4, new Vector3(200, 300, 0), new Vector3(260, 300, 0));
		Assert.Null(move.array);
		Scenes.Drag(1000, Scenes.throughCoins);
		Assert.True(move.array.Length > 300);
		Assert.NotNull(move.mass);
	}

	[Fact]
	public void PassingEveryCoinWins() {
		Load(2);
		var player = Find<PlayerBall>("Player");
		Scenes.Drag(60, Scenes.throughCoins);
		Host.Run(3);
		Assert.Equal(3, player.collectedCoints);
		Assert.Equal("You Win", player._guiText.text);
		Assert.Equal("Level1", PlayerPrefs.GetString(MyConst.lastLevel));
		Host.Run(4);
		Assert.Equal(1, Logged("Loaded level 3 Level2"));
	}

	[Fact]
	public void PathMissingACoinLoses15SecondsAfterItsEnd() {
		Load(2);
		var player = Find<PlayerBall>("Player");
		// A straight line at pixel height 400 misses a coin. The loop waits at most 500 frames for
		// the ball to finish, then checks that the loss appears only between 14.9 s and 15.1 s
		// after that.
		Scenes.Drag(60, new Vector3(100, 400, 0), new Vector3(700, 400, 0));
		for (int i = 0; i < 500 && !player.GetComponent<BlackMove>().isFinished; i++) {
			Host.Frame();
		}
		Host.Run(14.9f);
		Assert.Null(player._guiText.text);
		Host.Run(0.2f);
		Assert.Equal("You Loose", player._guiText.text);
		Host.Run(5);
		// Two loads are logged: the first Load(2) and the restart after losing.
		Assert.Equal(2, Logged("Loaded level 2 Level1"));
	}

	[Fact]
	public void EnemyFallingOntoTheElevatorKillsTheBall() {
		Load(2);
		var enemy = Scenes.Make("Enemy", "Untagged", 5, 3);
		enemy.AddComponent<Collider>().isTrigger = true;
		enemy.AddComponent<Enemy>();
		Scenes.Make("Elevator", "Elevator", 5, 1).AddComponent<Collider>();
		var player = Find<PlayerBall>("Player");
		Host.Frame();
		// After one frame the ball is put on the enemy, which sits above the elevator.
		player.transform.position = new Vector3(5, 3, 0);
		Host.Run(1);
		Assert.Equal("You Loose", player._guiText.text);
	}
}
