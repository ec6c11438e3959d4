/*
 * Drives the game end to end: each fact starts a fresh run with Game.Start or Game.Infinity, feeds
 * touches through TouchManager or clicks through Engine.Click, steps the engine a set number of
 * frames, then checks positions, component fields, PlayerPrefs and the GUI lines the engine
 * records. Frame counts are part of every expectation, so a change to a timing in the game shifts
 * the counts these facts need. Scene, static and PlayerPrefs state are shared across the process,
 * so the facts must run one at a time.
 */
using System.Linq;
using TouchScript;
using UnityEngine;
using Xunit;

/// <summary>One test a job of the design, each through the scenes that the host builds.</summary>
public class JobTests {
	[Fact]
	public void SplashPressLoadsInfinityAfterPointThreeSeconds() {
		Game.Start();
		// Two frames let the splash scene's scripts start before the press arrives.
		Engine.Frames(2);
		TouchManager.Press(1, 100, 600);
		TouchManager.Release(1);
		// Fourteen frames after the release the splash is still level 0 and two more load level 1,
		// so the switch falls between frame 14 and frame 16 after the release.
		Engine.Frames(14);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Frames(2);
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Game.Ball);
	}

	[Fact]
	public void TouchFieldsSplitTheScreenSwapWithTheOrientationAndFollowTheCamera() {
		// With ControllerOrientation 1 the jump field takes the left half (x 320) and the roll
		// field the right (x 960) of the 1280 by 720 screen; after orientationChanged(0) below, x
		// 960 belongs to the jump field.
		Game.Infinity(("ControllerOrientation", 1));
		NGJump jump = Game.Get<NGJump>("jumpControl");
		TouchManager.Press(1, 320, 360);
		Assert.True(jump.fieldTouched);
		TouchManager.Press(2, 960, 360);
		TouchManager.Move(2, 1060, 360);
		Engine.Frames(1);
		// A 100 px drag to the right is Game.World(100), about 1.389 world units, and one frame
		// later the lever stands at -10 times that, about -13.89 degrees.
		Assert.Equal(-10 * Game.World(100), Game.LeverAngle(), 3);
		TouchManager.Release(1);
		Assert.False(jump.fieldTouched);
		TouchManager.Release(2);
		// A press on the roll half must not mark the jump field as touched.
		TouchManager.Press(2, 960, 360);
		Assert.False(jump.fieldTouched);
		TouchManager.Release(2);

		Game.Get<masterControll>("Main Camera").orientationChanged(0);
		// Putting the ball high above x 40 lets the camera be checked alone: after 60 frames its x
		// equals 40 to zero decimals.
		Game.Ball.transform.position = new Vector3(40, 30, 0);
		Engine.Frames(60);
		Assert.Equal(40, GameObject.Find("Main Camera").transform.position.x, 0);
		TouchManager.Press(1, 960, 360);
		Assert.True(jump.fieldTouched);
	}

	[Fact]
	public void HoldingTheJumpHalfLiftsTheBallAndWhitensTheLeverUntilALandingRefillsIt() {
		Game.Infinity();
		Engine.Frames(40);
		NGJump jump = Game.Get<NGJump>("jumpControl");
		SpriteRenderer lever = Game.Get<SpriteRenderer>("Lever");
		// Before any jump the lever's green is 0.68; while the jump is held its red climbs to 0.4
		// after 50 frames and to 1 after 150, once the energy is spent, and after that the ball's
		// vertical velocity turns negative.
		Assert.Equal(0.68, lever.color.g, 2);
		TouchManager.Press(1, 320, 360);
		Engine.Frames(50);
		Assert.True(Game.Ball.transform.position.y > 5);
		Assert.Equal(0.4, lever.color.r, 2);
		Engine.Frames(100);
		Assert.Equal(1, lever.color.r);
		Engine.Frames(100);
		Assert.True(Game.Ball.rigidbody2D.velocity.y < 0, "no force once the energy is spent");
		TouchManager.Release(1);
		Engine.Frames(250);
		// After the release and 250 frames the ball rests at y 1 again, the energy is back at
		// maxJumpTime and the lever's red is 0.
		Assert.Equal(1, Game.Ball.transform.position.y, 3);
		Assert.Equal(jump.maxJumpTime, jump.jumpTimeLeft);
		Assert.Equal(0, lever.color.r);
	}

	[Fact]
	public void DraggingTheRollHalfTurnsTheLeverWithinNinetyDegreesAndRollsTheBall() {
		Game.Infinity();
		Engine.Frames(40);
		// Dragging from x 1260 to 380 is -880 px, about -12.22 world units, which at -10 degrees
		// per unit would be about 122 degrees; the lever stops at 90.
		TouchManager.Press(2, 1260, 360);
		TouchManager.Move(2, 380, 360);
		Engine.Frames(50);
		Assert.Equal(90, Game.LeverAngle(), 3);
		// A positive angular velocity moves the ball left, as the stub's rolling rule v.x = -ω·r
		// gives.
		Assert.True(Game.Ball.rigidbody2D.angularVelocity > 0);
		Assert.True(Game.Ball.transform.position.x < -0.5f, "rolls left");
		TouchManager.Release(2);
		Engine.Frames(1);
		// One frame after the release the lever is back at 0.
		Assert.Equal(0, Game.LeverAngle(), 3);
	}

	[Fact]
	public void BeginnerHelpAnimatesItsHintsUntilTheScorePassesFourAndIsGoneOnceOff() {
		Game.Infinity();
		// The hints show as soon as the level is up; Tap_empty is replaced by Tap_0 and Swipe_I
		// within 50 frames.
		Assert.Contains("Box Touch!", Engine.Lines);
		Assert.Contains("Box Drag!", Engine.Lines);
		Assert.Contains("Button Tap_empty", Engine.Lines);
		Engine.Frames(50);
		Assert.Contains("Button Tap_0", Engine.Lines);
		Assert.Contains("Button Swipe_I", Engine.Lines);

		// At x 50 the score is 50 / 10 = 5, past four, so two frames later both hint boxes are
		// gone while the sign is still there.
		Game.Ball.transform.position = new Vector3(50, 20, 0);
		Engine.Frames(2);
		Assert.DoesNotContain("Box Touch!", Engine.Lines);
		Assert.DoesNotContain("Box Drag!", Engine.Lines);
		Assert.NotNull(GameObject.Find("HelpSign"));

		// Passing the score saved help as off for the next run.
		Application.LoadLevel(1);
		Engine.Frames(3);
		Assert.Null(GameObject.Find("HelpSign"));
		Assert.DoesNotContain("Box Touch!", Engine.Lines);
	}

	[Fact]
	public void TheLevelIsBuiltAheadSixAtATimeAndTheScoreIsTheDistanceOverTen() {
		Game.Infinity();
		// BStart is left out so that only built elements are counted.
		BoxCollider2D[] elements = Game.All<BoxCollider2D>().Where(b => b.gameObject.name != "BStart").ToArray();
		Assert.Equal(6, elements.Length);
		// Each element starts one gap after the last one's border, the first after the start's.
		float border = 5 + 4.7f * 0.75f;
		foreach (BoxCollider2D e in elements) {
			Assert.Equal(border + 4.7f, e.transform.position.x - e.size.x / 2, 3);
			border = e.transform.position.x + e.size.x / 2;
		}

		Game.Ball.transform.position = new Vector3(41, 20, 0);
		Engine.Frames(1);
		// At x 41 the score is 41 / 10 = 4, shown with four digits between dashes.
		Assert.Equal("-0004-", Game.Get<RandomLevelBuilder>("BStart").scoreString);
		BoxCollider2D[] now = Game.All<BoxCollider2D>().Where(b => b.gameObject.name != "BStart").ToArray();
		Assert.Equal(6, now.Length);
		// A destroyed object compares equal to null, so this is how the removed element is
		// detected.
		Assert.True(elements[0].gameObject == null, "the oldest is removed");
		// The new sixth element keeps the 4.7 gap after the border of the last element built
		// before the move.
		Assert.Equal(border + 4.7f, now[5].transform.position.x - now[5].size.x / 2, 3);

		// A level of set length ends in one win element, however long the ball stays past it.
		RandomLevelBuilder builder = Game.Get<RandomLevelBuilder>("BStart");
		// Ending the level by hand: infinity off and progressCount past maxLevelLength, so five
		// frames at x 60 must still yield just one BWin clone.
		builder.infinity = false;
		builder.progressCount = builder.maxLevelLength + 1;
		Game.Ball.transform.position = new Vector3(60, 20, 0);
		Engine.Frames(5);
		Assert.Single(Game.All<BoxCollider2D>(), b => b.gameObject.name == "BWin(Clone)");
	}

	[Fact]
	public void FallingBelowMinusTenLosesTheRunAndTheDeadLineFollowsTheBall() {
		Game.Infinity();
		Game.Ball.transform.position = new Vector3(3, -9.9f, 0);
		Engine.Frames(1);
		LineRenderer line = Game.All<LineRenderer>()[0];
		// The view is 10 high on a 1280 by 720 screen, so one screen width is 10 · 1280 / 720,
		// about 17.78 units; the line spans two widths each side of the ball's x 3, from about
		// -32.56 to 38.56, at y -10.
		float width = 10f * 1280 / 720;
		Assert.Equal(3 - 2 * width, line.GetPosition(0).x, 3);
		Assert.Equal(3 + 2 * width, line.GetPosition(1).x, 3);
		Assert.Equal(-10, line.GetPosition(1).y);
		Assert.False(masterControll.lost);

		// At y -9.9 the run is not yet lost; the next 15 frames are needed before lost is set and
		// time stops.
		Engine.Frames(15);
		Assert.True(masterControll.lost);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Box Game over!  /  your score: / 0 points / ", Engine.Lines);
	}

	[Fact]
	public void ANewHighScoreTakesANameFromTheKeyboardAndTheTableKeepsItInTheNextRun() {
		Game.Infinity();
		// One frame at x 25 scores 25 / 10 = 2, and y -11 then ends the run; 2 beats the table's
		// lowest score 0, so the name entry opens.
		Game.Ball.transform.position = new Vector3(25, 20, 0);
		Engine.Frames(1);
		Game.Ball.transform.position = new Vector3(25, -11, 0);
		Engine.Frames(2);
		Assert.Contains("Box Game over!  /  New Highscore: / 2 points / ", Engine.Lines);
		// "del" removes B, so the label reads AC followed by its dash.
		Game.Click("A", "B", "del", "C");
		Assert.Contains("Label AC-", Engine.Lines);
		Game.Click("accept");
		Assert.Contains("Box AC-", Engine.Lines);
		Assert.Contains("Box 0002", Engine.Lines);

		Game.Click("play");
		Engine.Frames(2);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("AC-", Game.Get<masterControll>("Main Camera").gethNames());
	}

	[Fact]
	public void MenusPauseResumePageThroughHelpAndSaveOrDeclineTheSettings() {
		Game.Infinity();
		// The score label starts at -0000-.
		Assert.Contains("Label -0000-", Engine.Lines);
		Game.Click("pause");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Box Paused", Engine.Lines);
		Game.Click("help");
		Assert.StartsWith("Box Get the ball", Engine.Lines[0]);
		// Three pages of help follow one another and the third "right" returns to the pause menu.
		Game.Click("right");
		Assert.Contains("Box Touch to fly.  / Also stopps rotation", Engine.Lines);
		Game.Click("right");
		Assert.Contains(Engine.Lines, l => l.StartsWith("Box Energy left"));
		Game.Click("right");
		Assert.Contains("Box Paused", Engine.Lines);

		// Nothing saved: the normal layout, help on. Save takes both changes.
		Game.Click("settings", "dsmMirrored", "Controller highlighting is ON", "save");
		Assert.Equal(0, PlayerPrefs.GetInt("ControllerOrientation"));
		Assert.Equal(0, PlayerPrefs.GetInt("initialHelp", 1));
		TouchManager.Press(1, 960, 360);
		Assert.True(Game.Get<NGJump>("jumpControl").fieldTouched, "the jump half moved to the right");
		TouchManager.Release(1);

		// Decline closes the menu and saves nothing.
		Game.Click("settings", "dsmNormal", "decline");
		Assert.Contains("Box Paused", Engine.Lines);
		Assert.Equal(0, PlayerPrefs.GetInt("ControllerOrientation"));
		Game.Click("play");
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("Button pause", Engine.Lines);
	}

	[Fact]
	public void CloudsAreRecycledAheadTheCameraFollowsSidewaysAndTheMaterialFollowsTheSpeed() {
		Game.Infinity();
		Assert.Equal(5, Game.All<SingleCloudHandler>().Count);
		Assert.All(Game.All<SingleCloudHandler>(), c => Assert.Equal("cloud", c.GetComponent<SpriteRenderer>().sprite.name));
		float ahead = Game.All<SingleCloudHandler>().Max(c => c.transform.position.x);
		MaterialSwitch materials = Game.Get<MaterialSwitch>("Blueball");
		Engine.Frames(40);
		// After 40 frames on the level the ball has its roll material.
		Assert.Same(materials.RollMaterial, Game.Ball.collider2D.sharedMaterial);

		// At y 30 the ball is in the air: the camera follows it to x 32 but keeps y 0, the ball
		// switches to its jump material and the five clouds are moved on ahead.
		Game.Ball.transform.position = new Vector3(32, 30, 0);
		Engine.Frames(60);
		Assert.Equal(5, Game.All<SingleCloudHandler>().Count);
		Assert.True(Game.All<SingleCloudHandler>().Max(c => c.transform.position.x) > ahead);
		Assert.Same(materials.JumpMaterial, Game.Ball.collider2D.sharedMaterial);
		Vector3 cam = GameObject.Find("Main Camera").transform.position;
		Assert.Equal(32, cam.x, 0);
		Assert.Equal(0, cam.y);
	}

	[Fact]
	public void TheMovingBlockKeepsItsSpeedFromTheFirstLandingAndIsGoneBelowMinusTen() {
		Game.Infinity();
		// A bouncer falling at 2 units per second with the ball set on it must keep that speed
		// after the landing, be near y -4 after 100 frames and be gone once it passes -10.
		GameObject block = Object.Instantiate(Resources.Load("BElements/BBouncer")) as GameObject;
		block.transform.position = new Vector3(20, 0, 0);
		block.rigidbody2D.velocity = new Vector2(0, -2);
		Game.Ball.transform.position = new Vector3(20, 1, 0);
		Engine.Frames(100);
		Assert.Equal(-2, block.GetComponent<bouncer>().speed.y);
		Assert.Equal(-4, block.transform.position.y, 1);
		Engine.Frames(200);
		Assert.Null(GameObject.Find("BBouncer(Clone)"));
	}
}
