/*
 * Checks the scenery and effect components: bounce pads, parallax backgrounds, eyes and face
 * animations, rain and trees, the spawner, fireballs and hazards, scene persistence, water, line
 * drawing and GUI fitting. Each test builds its objects with World.With and small static helpers,
 * often on top of level 2. It then steps frames or runs time and asserts on positions, counts of
 * tagged objects, animator flags and component fields. Screen pixels map to world units at 48
 * pixels per unit around pixel (400,240), which several expected values are computed from.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneryTests : World {
	[Fact]
	public void BouncePadsMirrorTheRestOfThePath() {
		Load(2);
		var move = Find<BlackMove>("Player");
		Scenes.Drag(60, Scenes.throughCoins);
		// With mass set to (0,0),(2,2),(1,1), a Top pad turns the y values 0, 2, 1 into -2, -3, 1,
		// and a Right pad does the same to the x values.
		Pad("Top", move);
		Assert.Equal(new[] { -2f, -3f, 1f }, move.mass.Select(p => p.y));
		Pad("Right", move);
		Assert.Equal(new[] { -2f, -3f, 1f }, move.mass.Select(p => p.x));
	}

	/// <summary>
	/// Overwrites the path with three known points and puts a trigger pad right on the ball, so the
	/// next frame touches it.
	/// </summary>
	static void Pad(string name, BlackMove move) {
		move.mass = new[] { new Vector3(0, 0, 0), new Vector3(2, 2, 0), new Vector3(1, 1, 0) };
		move.counter = 0;
		var pad = With<bounceBall>(name, "Untagged", move.transform.position.x, move.transform.position.y);
		pad.AddComponent<Collider>().isTrigger = true;
		Host.Frame();
	}

	[Fact]
	public void ParallaxDriftsOneWayOrTurnsBackAtTheEnd() {
		// Both backgrounds run from start x 0 toward end x -10 at speed 1. After 1 s the one-sided
		// one is between -7 and -6. By 2.5 s it is back above -2, while the two-sided one is
		// between -6 and -3.
		var oneSide = Parallax(true);
		var twoSides = Parallax(false);
		Host.Run(1);
		Assert.InRange(oneSide.position.x, -7f, -6f);
		Host.Run(1.5f);
		Assert.True(oneSide.position.x > -2);
		Assert.InRange(twoSides.position.x, -6f, -3f);
	}

	static Transform Parallax(bool isOneSide) {
		var background = With<BackgroundParallax>("Background", "Untagged", 0, 0);
		var parallax = background.GetComponent<BackgroundParallax>();
		parallax.backgrounds = new[] { background.transform };
		parallax.startPoint = Scenes.Make("Start", "Untagged", 0, 0).transform;
		parallax.endPoint = Scenes.Make("End", "Untagged", -10, 0).transform;
		parallax.moveSpeed = 1;
		parallax.isOneSide = isOneSide;
		return background.transform;
	}

	[Fact]
	public void EyesFollowTheLiveBallEnemiesSmileAndUglyMakesItSad() {
		Load(2);
		var ball = GameObject.FindGameObjectWithTag("Player");
		ball.AddComponent<Behavior>().radius = 2;
		var sad = ball.AddComponent<Animator>();
		ball.AddComponent<SwithcAnimation>().anim = sad;
		// The eye is at (0,3) above the ball, so after a frame its right vector must point
		// straight down, y -1.
		var eye = Scenes.Make("Eye", "Aye", 0, 3);
		With<Look2D>("Face", "Untagged", 0, 4);
		var enemy = With<Collider>("Enemy", "Enemy", 1, -4);
		var smile = enemy.AddComponent<Animator>();
		enemy.AddComponent<SwithcAnimation>().anim = smile;
		var ugly = With<Collider>("Ugly", "Untagged", 3, -4).AddComponent<Ugly>();
		ugly.GetComponent<Collider>().isTrigger = true;
		ugly.flash = Scenes.Make("Flash", "Flash", 0, 0, 1, false);
		ugly.instantiatePoint = ugly.instantiatePoint1 = ugly.transform;
		Host.Frame();
		Assert.Equal(-1, (eye.transform.rotation * Vector3.right).y, 3);
		Assert.True(smile.bools["Smile"]);
		// Moving the ball onto the trigger Ugly at (3,-4) must spawn two flashes, one per
		// instantiate point, and set the ball's Sad flag.
		ball.transform.position = new Vector3(3, -4, 0);
		Host.Frame();
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Flash").Length);
		Assert.True(sad.bools["Sad"]);
		// After Death the eye no longer turns toward the ball's new spot at (-3,-4) and points
		// right instead.
		ball.SendMessage("Death");
		ball.transform.position = new Vector3(-3, -4, 0);
		Host.Frame();
		Assert.True((eye.transform.rotation * Vector3.right).x > 0);
	}

	[Fact]
	public void RainGrowsTreesAndSplashesAndFlashesBurnThem() {
		Load(2);
		var tree = With<Collider2D>("Tree", "Trees", 0, 2);
		var growth = tree.AddComponent<Animator>();
		tree.AddComponent<Trees>();
		With<Collider2D>("Ground", "Ground", 4, 2);
		// One drop falls on the tree at x 0 and one on the ground at x 4. Both must be gone within
		// 0.5 s, leaving two splashes, and the tree must be flagged to grow.
		var drops = new[] { Drop(0), Drop(4) };
		Host.Run(0.5f);
		Assert.True(growth.bools["GrowUp"]);
		Assert.True(drops[0] == null && drops[1] == null);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Splash").Length);
		// The animation event that ends the tree's growth must add one coin to the ball.
		tree.SendMessage("DestroyAnimator");
		Assert.Equal(1, Find<PlayerBall>("Player").collectedCoints);
		// A flash at y 0.5 moving at speed 2 reaches the tree at y 2 within 0.5 s. The tree is
		// then replaced by a dead tree at its own position.
		var flash = With<Collider2D>("Flash", "Untagged", 0, 0.5f, 0.5f).AddComponent<FlashBehavior>();
		flash.speed = 2;
		flash.deathTree = Scenes.Make("Dead tree", "Dead", 0, 0, 1, false);
		Host.Run(0.5f);
		Assert.True(tree == null);
		Assert.Equal(new Vector3(0, 2, 0), GameObject.FindGameObjectWithTag("Dead").transform.position);
	}

	static GameObject Drop(float x) {
		var drop = With<Collider2D>("Drop", "Untagged", x, 3.2f, 0.2f);
		drop.AddComponent<Renderer>();
		drop.AddComponent<Rigidbody2D>();
		drop.AddComponent<RainBehavior>().rainSplash = Scenes.Make("Splash", "Splash", 0, 0, 1, false);
		return drop;
	}

	[Fact]
	public void SpawnStopsAtTheMissionsCoins() {
		var spawn = With<Spawn>("Spawner", "Untagged", 0, 0).GetComponent<Spawn>();
		spawn.objects = new[] { Scenes.Make("Diamond", "Diamond", 0, 0, 1, false) };
		spawn.insPoints = new[] { Scenes.Make("Point", "Untagged", 2, 2).transform };
		// With one-second waits and two per wave, the spawner reaches the mission's 3 diamonds by
		// 3.5 s. It must add none in the next 5 s.
		spawn.createWait = spawn.waveWait = 1;
		spawn.countOfEnemy = 2;
		spawn.missionNeedCoints = 3;
		Host.Run(3.5f);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Diamond").Length);
		Host.Run(5);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Diamond").Length);
	}

	[Fact]
	public void FireballsFlyFromACollectedCoinAndHazardsMove() {
		Load(2);
		// The component is added to the second coin found.
		GameObject.FindGameObjectsWithTag("Coint")[1].AddComponent<OverLap>();
		var fire = With<Collider>("Fire", "Untagged", 0.8f, 0, 0.3f).AddComponent<FireBalls>();
		// Moving right at speed 2 from x 0.8, the fireball ends between 2.5 and 2.8 after 1 s.
		fire.vector = Vector3.right;
		fire.speed = 2;
		var wall = With<Collider>("Wall", "Untagged", 5, -3).AddComponent<DesrtroyByTouc>();
		var rock = With<Collider>("Rock", "Untagged", 5, -1.5f);
		rock.AddComponent<Rigidbody>();
		var fly = With<Fly>("Fly", "Untagged", 0, 3);
		var mover = With<Rigidbody2D>("Mover", "Untagged", -5, 3);
		var push = mover.AddComponent<RandMoverForMenu>();
		push.force = new Vector2(1, 0);
		push.speed = 3;
		Host.Frame();
		// After one frame the mover's velocity x equals speed 3, taken along force (1,0).
		Assert.Equal(3, mover.GetComponent<Rigidbody2D>().velocity.x);
		GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(0, 0, 0);
		Host.Run(1);
		Assert.InRange(fire.transform.position.x, 2.5f, 2.8f);
		// The rock resting above the wall must be destroyed, and the fly must move from x 0 to
		// about -1 within 1 s.
		Assert.True(rock == null);
		Assert.InRange(fly.transform.position.x, -1.05f, -0.95f);
	}

	[Fact]
	public void KeptObjectSurvivesALoadAndAnimationEventDestroys() {
		Load(1);
		var kept = With<DontDestroyMe>("Music", "Untagged", 0, 0);
		var puff = With<DestroyInTheEnd>("Puff", "Untagged", 0, 0);
		Host.Frame();
		// The animation-event message destroys the puff, while the kept object must survive the
		// load of level 2.
		puff.SendMessage("DestroyByAnimationController");
		Load(2);
		Assert.True(kept != null && puff == null);
	}

	[Fact]
	public void ClickDropsAnObjectOrSplashesTheWater() {
		Load(1);
		var water = With<Water2D>("Water", "Untagged", 0, -2).GetComponent<Water2D>();
		var tester = With<WaterTester>("Tester", "Untagged", 0, 0).GetComponent<WaterTester>();
		tester.water = water;
		tester.force = 1;
		tester.size = 3;
		tester.objectToInstantiate = With<Rigidbody>("Rock", "Rock", 0, 0);
		tester.objectToInstantiate.SetActive(false);
		// Pixel (400,100) is world (0, about -2.92). The rock's mass must follow its scale, 0.1 at
		// scale 0.5 up to 1.0 at scale 1.3.
		Scenes.Click(400, 100);
		var rock = GameObject.FindGameObjectWithTag("Rock");
		Assert.Equal(0.1f + 0.9f * (rock.transform.localScale.x - 0.5f) / 0.8f, rock.rigidbody.mass, 4);
		// With no object to drop, the same click disturbs the water instead. It must dip below
		// -0.01 and settle under 0.001 within 15 s.
		tester.objectToInstantiate = null;
		Scenes.Click(400, 100);
		Assert.True(water.heights.Min() < -0.01f);
		Host.Run(15);
		Assert.True(water.heights.Max(Math.Abs) < 0.001f);
	}

	[Fact]
	public void TouchesDrawTheLineAndReleaseMovesTheRepeatedPath() {
		Load(2);
		var draw = With<Drawable>("Line", "Untagged", 0, 0).GetComponent<Drawable>();
		draw.speed = 5;
		Host.Frame();
		var line = draw.GetComponent<LineRenderer>();
		// The same gesture is run with 120 and with 6 moves, so both a long and a short trace are
		// accepted.
		foreach (int points in new[] { 120, 6 }) {
			Touch(TouchPhase.Began, 100, 300);
			for (int k = 0; k < points; k++) {
				Touch(TouchPhase.Moved, 150 + 5 * k, 300);
			}
			Assert.Equal(points, line.positions.Length);
			// The last point is at pixel 145+5p, so for 6 points x is (175-400)/48, about -4.69.
			Assert.Equal((145 + 5 * points - 400) / 48f, line.positions[points - 1].x, 3);
			Touch(TouchPhase.Ended, 400, 300);
			// On release the path grows to five times the traced points. After 0.5 s the line
			// shows all of them and has moved right of the first traced point.
			Assert.Equal(5 * points, draw.mass.Length);
			Host.Run(0.5f);
			Assert.Equal(5 * points, line.positions.Length);
			Assert.True(line.positions[0].x > draw.array[0].x);
		}
	}

	[Fact]
	public void GuiTexturesFitTheScreenAndObjectsMoveToItsEdge() {
		Load(2);
		var full = With<GUITexture>("Back", "Untagged", 0, 0);
		full.AddComponent<Scalable>();
		var bar = With<GUITexture>("Bar", "Untagged", 0, 0);
		bar.AddComponent<ForPixelInset>();
		var top = With<SwitchToRightPosition>("Top", "Untagged", 0, 0);
		Host.Frame();
		// On the 800 by 480 screen the Scalable texture fills it, and the inset one becomes
		// (0,8,800,-36). The top object moves to y 5, which is 240 pixels over 48 per unit.
		Assert.Equal(new Rect(0, 0, 800, 480), full.GetComponent<GUITexture>().pixelInset);
		Assert.Equal(new Rect(0, 8, 800, -36), bar.GetComponent<GUITexture>().pixelInset);
		Assert.Equal(5, top.transform.position.y, 3);
	}
}
