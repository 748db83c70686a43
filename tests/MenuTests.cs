/*
 * Checks the menu's buttons and sliding pages, the pause menu, social reporting on a win, the rate
 * button and the GUI slider and notification effects. Clicks are given in screen pixels and hit
 * objects placed in world units. The asserts imply 48 pixels per unit with the origin at pixel
 * (400,240), so pixel (160,240) is world (-5,0) and (640,384) is (5,3). Loading level 0 first
 * leaves the social user signed in. The reporting tests depend on that, and tests that skip it run
 * signed out.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class MenuTests : World {
	[Fact]
	public void StartLoadsTheLastLevelOrMovesTheFaderOn() {
		Load(1);
		// With no saved level, Start only moves the fader to nextLevel. Once Level2 is saved, the
		// same click loads it as level 3.
		Scenes.Click(400, 240);
		Assert.Equal(States.nextLevel, Find<Fader>("Fader").state);
		PlayerPrefs.SetString(MyConst.lastLevel, "Level2");
		Scenes.Click(400, 240);
		Assert.Equal(1, Logged("Loaded level 3 Level2"));
	}

	[Fact]
	public void ChooseSlidesItsPageInAndShownPagesOut() {
		Load(1);
		// The click at (160,240) lands on CHOOSE at (-5,0). The levels page starts off screen at x
		// 25.
		Scenes.Make("CHOOSE", "Untagged", -5, 0).AddComponent<Collider>();
		var levels = Scenes.Make("Levels", "PageLevels", 25, 0).AddComponent<GuiRepresentNotificator>();
		var other = Scenes.Make("Others", "PageOther", 0, 0).AddComponent<GuiRepresentNotificator>();
		// Speed 5 lets both pages finish within the 2 s run below.
		levels.speed = other.speed = 5;
		other.isShowed = true;
		var pages = Scenes.Make("Pages", "Untagged", 0, 0).AddComponent<PageManager>();
		pages.pages = new[] { levels, other };
		// The touch component is looked up on the scene's Untagged object, and the page manager
		// built here is handed to it.
		Find<touch>("Untagged").pageManager = pages;
		Scenes.Click(160, 240);
		Host.Run(2);
		Assert.True(levels.isShowed);
		Assert.InRange(levels.transform.position.x, -0.1f, 0.03f);
		Assert.False(other.isShowed);
		Assert.True(other.transform.position.x > 21.5f);
		// A held touch over 50 stationary frames, then a release at the same point, hides the
		// levels page again.
		Host.mouseHeld = true;
		Touch(TouchPhase.Began, 160, 240);
		for (int i = 0; i < 50; i++) {
			Touch(TouchPhase.Stationary, 160, 240);
		}
		Host.mouseHeld = false;
		Touch(TouchPhase.Ended, 160, 240);
		Host.Run(2);
		Assert.False(levels.isShowed);
	}

	[Fact]
	public void NamedButtonsRateExitPushAndLoad() {
		// Level 0 is loaded first so the user is signed in, and the later sign-out from EXIT can
		// be seen.
		Load(0);
		Load(1);
		Scenes.Make("RateMe", "Untagged", 5, 0).AddComponent<Collider>();
		Scenes.Make("EXIT", "Untagged", 5, 3).AddComponent<Collider>();
		Scenes.Make("Ads", "Admob", 0, 3).AddComponent<Demo_Admob>();
		Scenes.Make("Cube", "Untagged", -5, 0).AddComponent<Collider>();
		Scenes.Make("Level2", "LoadThis", -5, 3).AddComponent<Collider>();
		var near = With<Collider>("Near", "Untagged", -3, 0).AddComponent<Rigidbody>();
		var far = With<Collider>("Far", "Untagged", 5, -3).AddComponent<Rigidbody>();
		Assert.True(Social.localUser.authenticated);
		// These clicks hit RateMe at (5,0), EXIT at (5,3) and Cube at (-5,0). The Cube click
		// pushes the body 2 units away above 10 in x and leaves the one at (5,-3) still.
		Scenes.Click(640, 240);
		Scenes.Click(640, 384);
		Scenes.Click(160, 240);
		Assert.Equal(1, Logged("OpenURL market://details?id=com.ZalveVik.JewelSHD"));
		Assert.Equal(1, Logged("Interstitial ad shown"));
		Assert.False(Social.localUser.authenticated);
		Assert.Equal(1, Logged("Quit"));
		Assert.True(near.velocity.x > 10);
		Assert.Equal(0, far.velocity.x);
		// Pixel (160,384) is world (-5,3), the LoadThis object named Level2, which loads level 3.
		Scenes.Click(160, 384);
		Assert.Equal(1, Logged("Loaded level 3 Level2"));
	}

	[Fact]
	public void TouchedMenuTextureLoadsTheMenu() {
		Load(2);
		var menu = Scenes.Make("Menu", "Untagged", 0, 0);
		menu.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 50);
		menu.AddComponent<touch>();
		Host.Frame();
		// (50,25) falls inside the texture's 100 by 50 pixel inset.
		Touch(TouchPhase.Began, 50, 25);
		Assert.Equal(1, Logged("Loaded level 1 MenuMain"));
	}

	[Fact]
	public void SignedInWinReportsPathAchievementsAndFirstTry() {
		Load(0);
		// Setting this key to 0 before the win is what makes the first-try score be reported.
		PlayerPrefs.SetInt(MyConst.fromTheFirstTime, 0);
		Load(2);
		Scenes.Drag(60, Scenes.throughCoins);
		Host.Run(3);
		// The path-length score must equal the length of the ball's doubled path. Both
		// achievements must show progress 6, and the first-try board must get 60.
		Assert.Equal(1, Logged("Score " + Find<BlackMove>("Player").mass.Length + " reported to LEADERBOARD_ID_PATH_LENGTH"));
		Assert.Equal(1, Logged("Achievement ACHIEVEMENT_ID_1 progress 6"));
		Assert.Equal(1, Logged("Achievement ACHIEVEMENT_ID_2 progress 6"));
		Assert.Equal(1, Logged("Score 60 reported to LEADERBOARD_ID_FIRST_TRY"));
	}

	[Fact]
	public void NotSignedInNothingIsReported() {
		// Level 0 is never loaded, so the user is signed out and the win must report nothing.
		Load(2);
		Scenes.Drag(60, Scenes.throughCoins);
		Host.Run(3);
		Assert.Equal("You Win", Find<PlayerBall>("Player")._guiText.text);
		Assert.DoesNotContain(Host.log, l => l.StartsWith("Score") || l.StartsWith("Achievement"));
	}

	[Fact]
	public void EscapePausesAndGivingUpInALevelLoadsTheMenu() {
		Load(2);
		Scenes.Make("Pause", "Untagged", 0, 0).AddComponent<MenuSys>();
		// Each Escape flips the pause. The first sets timeScale to 0, the second back to 1, and
		// the third pauses again before giving up at pixel (600,240). That click loads the menu
		// and restores timeScale to 1.
		Host.key = KeyCode.Escape;
		Host.Frame();
		Assert.Equal(0, Time.timeScale);
		Host.key = KeyCode.Escape;
		Host.Frame();
		Assert.Equal(1, Time.timeScale);
		Host.key = KeyCode.Escape;
		Host.Frame();
		Scenes.Click(600, 240);
		Assert.Equal(1, Logged("Loaded level 1 MenuMain"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void GivingUpInTheMenuSignsOutShowsTheAdAndQuits() {
		Load(0);
		Load(1);
		// Giving up while in the menu signs out, shows the ad and quits, where in a level it loads
		// the menu.
		Scenes.Make("Pause", "Untagged", 0, 0).AddComponent<MenuSys>();
		Scenes.Make("Ads", "Admob", 0, 3).AddComponent<Demo_Admob>();
		Host.key = KeyCode.Escape;
		Host.Frame();
		Scenes.Click(600, 240);
		Assert.False(Social.localUser.authenticated);
		Assert.Equal(1, Logged("Interstitial ad shown"));
		Assert.Equal(1, Logged("Quit"));
	}

	[Fact]
	public void RateButtonOpensTheMarket() {
		Load(1);
		Scenes.Make("Rate", "Untagged", 0, 0).AddComponent<RateThisApp>();
		// The click is near the top-left of the 800 by 480 screen.
		Scenes.Click(100, 450);
		Assert.Equal(1, Logged("OpenURL market://details?id=com.ZalveVik.Antimatter"));
	}

	[Fact]
	public void SliderComesAndGoesThenZoomsTheNotification() {
		// No level is loaded, so only these three objects run. Zoom starts disabled, so the font
		// can only grow once the slider triggers it.
		var note = Scenes.Make("Note", "Untagged", 0, 0);
		var text = note.AddComponent<GUIText>();
		text.fontSize = 10;
		note.AddComponent<GuiTextZoomFX>().enabled = false;
		var slider = Scenes.Make("Slider", "Untagged", 1.5f, 0).AddComponent<GuiSlider>();
		slider.waitTime = 1;
		slider.neededX = 0.5f;
		slider.isNeedNotifi = true;
		slider.prefNotificator = note;
		var informer = Scenes.Make("Informer", "Untagged", 0, 0);
		informer.AddComponent<GUIText>();
		var info = informer.AddComponent<InformatorGui>();
		info.message = "New level";
		info.direction = Vector3.up;
		info.speed = 1;
		// By 0.9 s the slider has not moved, while the informer shows its message and has risen
		// about 0.9 at speed 1.
		Host.Run(0.9f);
		Assert.Equal(1.5f, slider.transform.position.x);
		Assert.Equal("New level", informer.GetComponent<GUIText>().text);
		Assert.InRange(informer.transform.position.y, 0.85f, 0.9f);
		Host.Run(4);
		// By 4.9 s the slider has reached neededX 0.5 and the note is still unzoomed. By 9.9 s the
		// slider object is destroyed and the font has passed 20.
		Assert.InRange(slider.transform.position.x, 0.5f, 0.53f);
		Assert.Equal(10, text.fontSize);
		Host.Run(5);
		Assert.True(slider == null);
		Assert.True(text.fontSize > 20);
	}
}
