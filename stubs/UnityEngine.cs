// Stand-in for the Unity engine, which cannot run here: only the members that the game's scripts
// and example/ call. It draws nothing: GUI notes what a frame drew and clicks the button that the
// example names, and the example plays the engine's part (loads the level, runs its frames).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class GameObject {
		public bool activeSelf = true;
		private List<Component> components = new List<Component>();

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		// Calls the method of that name, private ones too, on each component that has one.
		public void SendMessage(string methodName) {
			// A component without the method is skipped silently, unlike Unity, where SendMessage
			// logs an error when no component receives it.
			foreach (Component component in components)
				component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
		}
	}

	public class Component {
		public GameObject gameObject;
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component {
		public static void print(object message) { Console.Error.WriteLine(message); }
	}

	public class Camera : Component {
		public static Camera main;
		public float fieldOfView = 60f;
	}

	public class Texture2D { public string name; }
	public class GUIStyle { public string name; }
	public class GUISkin { public GUIStyle[] customStyles; }

	public struct Rect {
		/// <summary>
		/// Keeps none of its values, unlike Unity's Rect.
		/// </summary>
		public Rect(float x, float y, float width, float height) {}
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Time {
		public static float time;
	}

	public static class Mathf {
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
	}

	// Kept in memory for the run: 0 and "" when unset.
	public static class PlayerPrefs {
		private static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key) { return prefs.GetValueOrDefault(key) is int value ? value : 0; }
		public static string GetString(string key) { return prefs.GetValueOrDefault(key) as string ?? ""; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		/// <summary>
		/// Writes nothing, unlike Unity, which saves the prefs to disk.
		/// </summary>
		public static void Save() {}
	}

	public static class AudioListener {
		public static bool pause;
	}

	public static class Handheld {
		public static void StopActivityIndicator() {}
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		public static KeyCode held;	// the key held this frame
		public static bool GetKey(KeyCode key) { return key == held; }
	}

	// drawn: the texture names, label texts and button style names of the frame, in order.
	public static class GUI {
		public static GUISkin skin;
		public static List<string> drawn = new List<string>();
		public static string click;	// the style name of the button clicked this frame
		public static void DrawTexture(Rect position, Texture2D image) { drawn.Add(image.name); }
		public static void Label(Rect position, string text, GUIStyle style) { drawn.Add(text); }
		public static bool Button(Rect position, string text, GUIStyle style) {
			drawn.Add(style.name);
			return style.name == click;
		}
	}

	public static class Application {
		public static int loadedLevel;
		public static int levelToLoad = -1;	// asked for by LoadLevel; the example loads it after the frame
		public static void LoadLevel(int index) { levelToLoad = index; }
	}
}
