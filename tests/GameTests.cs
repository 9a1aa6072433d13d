/*
 * Builds the scenes with Game.Build and runs them through the engine stub one frame at a time,
 * checking the main menu, the level select, the tank and the plane buttons against what was drawn,
 * loaded, spawned or printed. The constructor resets the stub's shared static state and captures
 * console output, so printed messages can be checked. Because every test shares those statics, the
 * assembly attribute turns off parallel runs.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	const float Step = 1 / 30f;
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit makes a new instance for each test, so this reset runs before every test.
	/// </summary>
	public GameTests () {
		Engine.Objects.Clear();
		Engine.QuitAsked = false;
		PlayerPrefs.DeleteAll();
		AudioListener.volume = 1;
		Screen.width = 800;
		Screen.height = 480;
		Console.SetOut(output);
		Game.Build();
	}

	/// <summary>
	/// LoadLevel only records the index; Frame(0) builds the new scene at the end of the frame
	/// without advancing time, so its scripts have had Awake but not yet Start or OnGUI.
	/// </summary>
	static void Load (int level) {
		Application.LoadLevel(level);
		Engine.Frame(0);
	}

	static void Click (float x, float y) {
		Engine.Click = new Vector3(x, y, 0);
		Engine.Frame(Step);
	}

	/// <summary>
	/// Matches a drawn line's last word, such as a texture or button background name, or a label's
	/// text in quotes.
	/// </summary>
	static bool Drew (string name) {
		return Engine.Drawn.Any(d => d.EndsWith(" " + name));
	}

	static int Count (string name) {
		return Engine.Objects.Count(o => o.name == name);
	}

	[Fact]
	public void MainMenuPlaysSwitchesSoundAndQuits () {
		Screen.width = 1280;
		Screen.height = 720;
		Load(0);
		// Rect.Contains includes the left and top edges but nothing before them, so these two
		// clicks, just short of (480, 495), miss the button and the scene stays the same.
		Click(479.9f, 495);
		Click(480, 494.9f);
		Assert.Equal("Mainmenu", Application.loadedLevelName);
		var menu = Object.FindObjectOfType<main_menu>();
		Click(40, 40);
		Assert.False(menu.IsSound);
		Assert.Equal(0, AudioListener.volume);
		// The toggle's texture was drawn before the click took effect that frame, so one more
		// frame is needed to draw music_off.
		Engine.Frame(Step);
		Assert.True(Drew("music_off"));
		Click(40, 40);
		Assert.True(menu.IsSound);
		Assert.Equal(1, AudioListener.volume);
		Engine.Key = KeyCode.Escape;
		Engine.Frame(Step);
		// The stub only sets the flag and keeps running, so the click below still works.
		Assert.True(Engine.QuitAsked);
		Click(480, 495);
		Assert.Equal("levelmanue", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectPagesUnlocksAndLoads () {
		Load(4);
		// Gives the new scene its first Start and OnGUI, so the page is drawn before the checks.
		Engine.Frame(Step);
		Assert.True(Drew("\"$ 0\""));
		Assert.True(Drew("level 1"));
		Assert.Equal(1, PlayerPrefs.GetInt("LockedLevel1"));
		// (740, 250) turns the page forward and (40, 250) turns it back; (240, 120) on a locked
		// level leaves the scene as it is.
		Click(740, 250);
		Assert.True(Drew("4000 dolar"));
		Click(240, 120);
		Assert.Equal("levelmanue", Application.loadedLevelName);
		Click(740, 250);
		Click(740, 250);
		Assert.True(Drew("8000 dollar"));
		Click(40, 250);
		Click(40, 250);
		Click(40, 250);
		Assert.True(Drew("level 1"));
		Click(740, 250);
		PlayerPrefs.SetInt("LockedLevel2", 1);
		Click(240, 120);
		Assert.Equal(2, Application.loadedLevel);

		Load(4);
		// Without an extra frame first, this one frame runs Start, then OnGUI with the click, so a
		// single click is enough.
		Click(240, 120);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("Activity indicator starts (Large)", output.ToString());

		Load(4);
		Engine.Key = KeyCode.Escape;
		Engine.Frame(Step);
		Assert.Equal("Mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void TankFiresWithinRangeEveryFiveSecondsAndTurns () {
		Load(1);
		var tank = Object.FindObjectOfType<Tank_N1_Script>();
		var player = GameObject.FindGameObjectWithTag("Player").transform;
		player.position = new Vector3(100, 50, 200);
		Engine.Frame(Step);
		Assert.Equal(tank.MissileTube.position, Engine.Objects.Single(o => o.name == "TankMissile(Clone)").transform.position);
		var turned = tank.transform.rotation;
		// The expected turn is a pure yaw of atan2(-100, -200), about -153.4 degrees, with no
		// pitch even though the player is 50 units higher; the quaternion parts are compared
		// within 1e-5.
		var yaw = Quaternion.Euler(0, (float)(Math.Atan2(-100, -200) * 180 / Math.PI), 0);
		Assert.Equal(new[] { yaw.x, yaw.y, yaw.z, yaw.w }, new[] { turned.x, turned.y, turned.z, turned.w }, (a, b) => Math.Abs(a - b) < 1e-5f);
		// 4.9 s later there is still one missile; the next 0.1 s completes 5 s and fires the
		// second.
		Engine.Frame(4.9f);
		Assert.Equal(1, Count("TankMissile(Clone)"));
		Engine.Frame(0.1f);
		Assert.Equal(2, Count("TankMissile(Clone)"));
		// At the starting position the player is out of range, so ten more seconds add no missile.
		player.position = new Vector3(0, 50, 300);
		Engine.Frame(5);
		Engine.Frame(5);
		Assert.Equal(2, Count("TankMissile(Clone)"));
	}

	/// <summary>
	/// Calls OnCollisionEnter directly, since the stub has no physics; the struck objects stay in
	/// the scene.
	/// </summary>
	static Tank_N1_Script Hit (string name, int times) {
		var tank = Object.FindObjectOfType<Tank_N1_Script>();
		for (var i = 0; i < times; i++) {
			var struck = new GameObject(name);
			tank.OnCollisionEnter(new Collision { gameObject = struck, collider = struck.AddComponent<Collider>() });
		}
		return tank;
	}

	[Fact]
	public void TankIsDismantledByMissileBombOrEnoughHits () {
		foreach (var name in new[] { "HomingMissilePrefab(Clone)", "Bomb(Clone)" }) {
			Load(1);
			Engine.Frame(Step);
			var tank = Hit(name, 1);
			Assert.Equal("Finish", tank.gameObject.tag);
			Assert.True(tank.gameObject.GetComponentInChildren<Animator>().GetBool("Destroy"));
			// The tank stays until 5 s have passed and is gone just after.
			Engine.Frame(4.9f);
			Assert.Contains(tank.gameObject, Engine.Objects);
			Engine.Frame(0.1f);
			Assert.DoesNotContain(tank.gameObject, Engine.Objects);
		}

		Load(1);
		Engine.Frame(Step);
		// Five rockets leave the tank standing and the sixth destroys it.
		Assert.Equal("Untagged", Hit("RocketProjectile(Clone)", 5).gameObject.tag);
		Assert.Equal("Finish", Hit("RocketProjectile(Clone)", 1).gameObject.tag);

		Load(1);
		Engine.Frame(Step);
		Hit("RocketProjectile(Clone)", 5);
		Assert.Equal("Untagged", Hit("Bullet(Clone)", 8).gameObject.tag);
		Assert.Equal(0, Count("Explosion(Clone)"));
		Assert.Equal("Finish", Hit("Bullet(Clone)", 1).gameObject.tag);
		Assert.Equal(1, Count("Explosion(Clone)"));
		// 5 rockets and 9 bullets make 14; the three hits after the tank is finished add nothing
		// to the count and make no second explosion.
		Assert.Equal(14, Hit("Bullet(Clone)", 3).CollisionsCount);
		Assert.Equal(1, Count("Explosion(Clone)"));
	}

	[Fact]
	public void PlaneButtonsRaiseAndLowerTheirImpressions () {
		Load(1);
		var plane = Object.FindObjectOfType<PlaneLevelData>();
		plane.ButtonSensitivity = 0.3f;
		var buttons = new (Action press, Action release, Func<float> impression)[] {
			(plane.RightPressedFunc, plane.RightReleased, () => PlaneLevelData.RightImpression),
			(plane.LeftPressedFunc, plane.LeftReleased, () => PlaneLevelData.LeftImpression),
			(plane.ForwardPressedFunc, plane.ForwardReleased, () => PlaneLevelData.ForwardImpression),
			(plane.BackPressedFunc, plane.BackReleased, () => PlaneLevelData.BackImpression),
		};
		foreach (var (press, release, impression) in buttons) {
			press();
			Engine.Frame(Step);
			// Each frame while pressed adds the sensitivity: 0.3 after one frame, 5 × 0.3 = 1.2
			// after five.
			Assert.Equal(0.3f, impression(), 3);
			for (var i = 0; i < 4; i++)
				Engine.Frame(Step);
			Assert.Equal(1.2f, impression(), 3);
			release();
			for (var i = 0; i < 6; i++)
				Engine.Frame(Step);
			// Six frames after release bring the value back to zero or slightly below it, never
			// under -0.31.
			Assert.InRange(impression(), -0.31f, 0);
		}
	}

	[Fact]
	public void LayoutScalesFromTheDesignSize () {
		Screen.width = 1920;
		Screen.height = 1080;
		var menu = new GameObject("menu").AddComponent<main_menu>();
		var select = new GameObject("select").AddComponent<levelmanue>();
		// The scripts are made without a scene, so only Awake has run. The values match a design
		// size of 800 by 480: 230 × 1920 / 800 = 552 and 110 × 1080 / 480 = 247.5, cut to 247.
		Assert.Equal((552, 247), (menu.GetWidth(230), menu.GetHeight(110)));
		Assert.Equal((552, 247), (select.GetWidth(230), select.GetHeight(110)));
	}
}
