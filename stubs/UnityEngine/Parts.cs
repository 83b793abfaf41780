/*
 * Stand-in for the Unity engine (not Unity itself): input, application, immediate-mode labels,
 * sound, particles, lights and materials. Nothing is drawn or heard: Engine.Screen() shows the
 * state, and a sound that plays is printed.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow, RightShift, LeftShift,
		Mouse0, Mouse1, Mouse2, JoystickButton4, JoystickButton5
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

		public static bool anyKeyDown => down.Count > 0;

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
		public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
		public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);

		/// <summary>Reads the input settings that the host fills in Engine.Buttons.</summary>
		public static bool GetButtonDown(string buttonName) => Engine.Buttons.TryGetValue(buttonName, out KeyCode key) && GetKeyDown(key);
	}

	public static class Application
	{
		public static void Quit() => Engine.Quitting = true;

		/// <summary>The scene is replaced at the end of the frame.</summary>
		public static void LoadLevel(string name) => Engine.pending = name;
	}

	public static class GUI
	{
		internal static readonly List<string> labels = new List<string>();

		public static void Label(Rect position, string text) => labels.Add(text);
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Engine.Log("sound: " + name);
		}

		public void Stop() => isPlaying = false;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class RectTransform : Component
	{
		public Rect rect;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : Behaviour
	{
		float fill = 1;

		public float fillAmount { get => fill; set => fill = System.Math.Clamp(value, 0, 1); }
		public RectTransform rectTransform => GetComponent<RectTransform>();
	}
}
