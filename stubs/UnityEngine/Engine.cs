/*
 * Stand-in for the Unity engine (not Unity itself): the host's side. It keeps the loaded scene,
 * runs frames (Start, FixedUpdate, the physics step, clicks, Update, OnGUI, delayed destroys, then
 * a pending LoadLevel), calls scripts' messages by name, takes keys and clicks, and returns what
 * the screen would show as lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The host's setup of each scene, by name.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

		/// <summary>The input settings: a button name and its key.</summary>
		public static readonly Dictionary<string, KeyCode> Buttons = new Dictionary<string, KeyCode>();

		/// <summary>Where print, sounds, script errors and scene loads go.</summary>
		public static Action<string> Log = Console.WriteLine;

		public static int Frame { get; private set; }
		public static bool Quitting;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static string pending;
		static readonly Dictionary<GameObject, int> destroys = new Dictionary<GameObject, int>();
		static readonly HashSet<string> errors = new HashSet<string>();
		static GameObject clicked;

		/// <summary>Replaces the whole scene by the host's setup of that name; statics keep their values.</summary>
		public static void Load(string name)
		{
			objects.Clear();
			destroys.Clear();
			Physics.Reset();
			pending = null;
			Log("scene: " + name);
			if (Scenes.TryGetValue(name, out Action setup))
			{
				setup();
			}
		}

		public static void Step()
		{
			Frame++;
			foreach (MonoBehaviour s in Scripts().Where(s => !s.started))
			{
				s.started = true;
				Call(s, "Start");
			}
			Broadcast("FixedUpdate");
			Physics.Step();
			if (clicked != null)
			{
				Send(clicked, "OnMouseDown");
				clicked = null;
			}
			Broadcast("Update");
			GUI.labels.Clear();
			Broadcast("OnGUI");
			foreach (GameObject o in destroys.Where(d => d.Value <= Frame).Select(d => d.Key).ToList())
			{
				objects.Remove(o);
				destroys.Remove(o);
			}
			Input.down.Clear();
			Input.up.Clear();
			if (pending != null)
			{
				Load(pending);
			}
		}

		public static void Press(KeyCode key)
		{
			Input.held.Add(key);
			Input.down.Add(key);
		}

		public static void Release(KeyCode key)
		{
			Input.held.Remove(key);
			Input.up.Add(key);
		}

		/// <summary>Presses the left mouse button on the object, which gets OnMouseDown in the next frame.</summary>
		public static bool Click(string name)
		{
			clicked = GameObject.Find(name);
			if (clicked != null)
			{
				Press(KeyCode.Mouse0);
			}
			return clicked != null;
		}

		/// <summary>The visible state: texts, images, labels, the ball and the main camera.</summary>
		public static List<string> Screen()
		{
			var lines = new List<string>();
			foreach (Component c in objects.SelectMany(o => o.components))
			{
				if (c is Text t && t.enabled && t.text != "")
				{
					lines.Add(t.name + ": " + t.text);
				}
				if (c is Image i && i.enabled)
				{
					lines.Add(i.fillAmount < 1 ? $"[{i.name} {i.fillAmount:0.00}]" : $"[{i.name}]");
				}
			}
			lines.AddRange(GUI.labels.Select(l => "label: " + l));
			lines.AddRange(objects.Where(o => o.tag == "Player").Select(o => o.name + " at " + o.transform.position));
			Transform cam = GameObject.Find("Main Camera")?.transform;
			if (cam != null)
			{
				lines.Add("Main Camera at " + cam.position + " looking " + cam.rotation * Vector3.forward);
			}
			return lines;
		}

		internal static void Destroy(GameObject o, float t)
		{
			int due = Frame + (int)Math.Round(t / Time.deltaTime);
			destroys[o] = destroys.TryGetValue(o, out int earlier) ? Math.Min(earlier, due) : due;
		}

		/// <summary>Calls the message on each script of the object, whatever its access.</summary>
		internal static void Send(GameObject o, string message, object value = null)
		{
			foreach (MonoBehaviour s in o.components.OfType<MonoBehaviour>().ToList())
			{
				Call(s, message, value);
			}
		}

		static List<MonoBehaviour> Scripts() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour s in Scripts().Where(s => s.started))
			{
				Call(s, message);
			}
		}

		static void Call(MonoBehaviour s, string message, object value = null)
		{
			MethodInfo m = s.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				m?.Invoke(s, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				string error = $"{s.GetType().Name}.{message}: {e.InnerException.GetType().Name}: {e.InnerException.Message}";
				if (errors.Add(error))
				{
					Log(error);
				}
			}
		}
	}
}
