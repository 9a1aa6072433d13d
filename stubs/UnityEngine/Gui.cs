// A plain stand-in for the Unity engine: the immediate GUI, screen, art, input, saved settings,
// scene loading and device calls, each kept in memory or printed.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class GUIStyleState {
		public Texture2D background;
		public Color textColor;
	}

	[Serializable]
	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
	}

	// Each call records what it drew this frame; the first button under the click takes it.
	public static class GUI {
		public static void DrawTexture (Rect position, Texture image) {
			Engine.Drawn.Add($"texture {position} {image?.name}");
		}

		public static void Label (Rect position, string text, GUIStyle style) {
			Engine.Drawn.Add($"label {position} \"{text}\"");
		}

		public static bool Button (Rect position, string text, GUIStyle style) {
			Engine.Drawn.Add($"button {position} \"{text}\" {style.normal.background?.name}");
			if (Engine.Click is Vector3 click && position.Contains(click)) {
				Engine.Click = null;
				return true;
			}
			return false;
		}
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}

	public static class Time {
		public static float deltaTime;
	}

	public enum KeyCode {
		None = 0,
		Escape = 27,
	}

	public static class Input {
		public static bool GetKeyDown (KeyCode key) {
			return key == Engine.Key;
		}
	}

	// A texture named as the path when the Resources folder beside the program holds that file.
	public static class Resources {
		public static Object Load (string path) {
			var found = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*");
			return found.Length > 0 ? new Texture2D { name = path } : null;
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}

		public static int GetInt (string key) {
			return ints.TryGetValue(key, out var value) ? value : 0;
		}

		public static void Save () {
		}

		public static void DeleteAll () {
			ints.Clear();
		}
	}

	// A level asked for is loaded at the end of the frame.
	public static class Application {
		public static int loadedLevel = -1;
		public static string loadedLevelName;

		public static void LoadLevel (string name) {
			var index = Engine.Scenes.FindIndex(s => s.name == name);
			if (index < 0)
				Console.WriteLine($"Scene '{name}' is not in the build settings");
			else
				LoadLevel(index);
		}

		public static void LoadLevel (int index) {
			if (index < 0 || index >= Engine.Scenes.Count)
				Console.WriteLine($"Scene {index} is not in the build settings");
			else
				Engine.levelAsked = index;
		}

		public static void Quit () {
			Engine.QuitAsked = true;
		}
	}

	public enum AndroidActivityIndicatorStyle {
		Large = 0,
	}

	public static class Handheld {
		static AndroidActivityIndicatorStyle style;

		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) {
			Handheld.style = style;
		}

		public static void StartActivityIndicator () {
			Console.WriteLine($"Activity indicator starts ({style})");
		}
	}
}

namespace UnityScript.Lang {
	public static class UnityBuiltins {
		// The whole-number part.
		public static int parseInt (float value) {
			return (int)value;
		}
	}
}
