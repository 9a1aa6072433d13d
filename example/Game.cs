// Does the Unity editor's and player's part through the engine stand-in: builds the scenes in code,
// the way the editor's scenes set the scripts' fields, and feeds the frames typed input.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Reads commands from standard input, one per line; each one either feeds one frame of input or
/// changes the scene or saved settings directly.
/// </summary>
public static class Game {
	/// <summary>
	/// Each input command advances time by one step; "wait 1" runs round(1 / (1/30)) = 30 frames.
	/// </summary>
	const float Step = 1 / 30f;
	const string Usage = "commands: click X Y | key Escape | wait S | pref KEY N | press|release Right|Left|Forward|Back | move X Y Z | hit NAME | look";

	public static void Main (string[] args) {
		// Two arguments such as "1280 720" set the screen size; otherwise the stub's 800 by 480 is
		// kept.
		if (args.Length == 2) {
			Screen.width = int.Parse(args[0]);
			Screen.height = int.Parse(args[1]);
		}
		Build();
		Application.LoadLevel(0);
		// The first frame builds scene 0 at its end; the second runs its Start, Update and first
		// OnGUI, so the menu is drawn before the first command.
		Engine.Frame(0);
		Engine.Frame(Step);
		for (string line; !Engine.QuitAsked && (line = Console.ReadLine()) != null;) {
			try {
				Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			} catch (Exception e) when (e is not TargetInvocationException) {
				Console.WriteLine(Usage);
			}
		}
	}

	// The build settings: the scripts load the menus by name and the levels by index 1 to 3.
	public static void Build () {
		Engine.Scenes = new List<(string, Action)> {
			("Mainmenu", () => {
				// AddComponent has already run Awake before these fields are set, so only Start
				// and later calls see them.
				var menu = new GameObject("Mainmenu").AddComponent<main_menu>();
				menu.bg = Blank("bg");
				menu.title = Blank("title");
			}),
			("Level1", Level),
			("Level2", Level),
			("Level3", Level),
			("levelmanue", () => new GameObject("levelmanue").AddComponent<levelmanue>().bg = Blank("bg")),
		};
	}

	static Texture2D Blank (string name) {
		return new Texture2D { name = name };
	}

	static void Level () {
		// The tag lets FindGameObjectWithTag("Player") find the helicopter; the tank stays at the
		// origin.
		new GameObject("PlayerHelicopter") { tag = "Player" }.transform.position = new Vector3(0, 50, 300);
		var tank = new GameObject("Tank");
		tank.AddComponent<Animator>();
		var script = tank.AddComponent<Tank_N1_Script>();
		script.MissilePrefab = new GameObject("TankMissile");
		script.explosion_Prefab = new GameObject("Explosion");
		script.MissileTube = new GameObject("MissileTube").transform;
		script.MissileTube.position = new Vector3(0, 2, -3);
		new GameObject("PlaneLevelData").AddComponent<PlaneLevelData>().ButtonSensitivity = 0.1f;
	}

	static void Run (string[] words) {
		switch (words[0]) {
		case "click":
			Engine.Click = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
			Engine.Frame(Step);
			break;
		case "key":
			Engine.Key = Enum.Parse<KeyCode>(words[1]);
			Engine.Frame(Step);
			break;
		case "wait":
			// "wait 0.01" rounds to zero frames and advances nothing.
			for (var frames = Math.Round(float.Parse(words[1]) / Step); frames > 0; frames--)
				Engine.Frame(Step);
			break;
		case "pref":
			PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
			break;
		case "press":
		case "release":
			// "press Right" calls RightPressedFunc and "release Right" calls RightReleased. An
			// unknown direction gives a null method, and outside a level there is no target; both
			// fail before the call and print the usage text.
			typeof(PlaneLevelData).GetMethod(words[1] + (words[0] == "press" ? "PressedFunc" : "Released")).Invoke(Object.FindObjectOfType<PlaneLevelData>(), null);
			Engine.Frame(Step);
			break;
		case "move":
			// This sets no frame; the next command's frame sees the new position.
			GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(float.Parse(words[1]), float.Parse(words[2]), float.Parse(words[3]));
			break;
		case "hit":
			var tank = Object.FindObjectOfType<Tank_N1_Script>();
			// The struck object is named by the command, for example "hit Bullet(Clone)", and sits
			// where the tank is; it is removed once the collision is handled.
			var struck = new GameObject(words[1]);
			struck.transform.position = tank.transform.position;
			tank.OnCollisionEnter(new Collision { gameObject = struck, collider = struck.AddComponent<Collider>() });
			Object.Destroy(struck);
			break;
		case "look":
			// Does not advance a frame; Drawn still holds the last frame's OnGUI output.
			Console.WriteLine($"scene {Application.loadedLevel} {Application.loadedLevelName}, volume {AudioListener.volume}");
			Engine.Drawn.ForEach(Console.WriteLine);
			foreach (var o in Engine.Objects)
				Console.WriteLine($"object {o.name} {o.tag} {o.transform.position} {o.transform.rotation}");
			if (Object.FindObjectOfType<PlaneLevelData>() != null)
				Console.WriteLine($"impressions right {PlaneLevelData.RightImpression} left {PlaneLevelData.LeftImpression} forward {PlaneLevelData.ForwardImpression} back {PlaneLevelData.BackImpression}");
			break;
		default:
			Console.WriteLine(Usage);
			break;
		}
	}
}
