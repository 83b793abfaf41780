/*
 * Stand-in for the Unity engine (not Unity itself): objects, components, scripts and transforms.
 * A GameObject made by the host joins the loaded scene, unless it is made as a prefab.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>Clones the prefab that holds original, with its components, into the scene.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
		{
			GameObject source = original.gameObject;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			foreach (Component c in source.components.Skip(1))
			{
				copy.Add(c.Clone());
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return (T)copy.components[source.components.IndexOf(original)];
		}

		/// <summary>Takes the object out of the scene after t seconds.</summary>
		public static void Destroy(Object obj, float t = 0)
		{
			Engine.Destroy((GameObject)obj, t);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

		internal virtual Component Clone() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) => Engine.Log(message?.ToString());

		internal override Component Clone()
		{
			var copy = (MonoBehaviour)base.Clone();
			copy.started = false;
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform => (Transform)components[0];

		/// <summary>Makes an object in the loaded scene, or outside it as a prefab to clone.</summary>
		public GameObject(string name, bool prefab = false)
		{
			this.name = name;
			Add(new Transform());
			if (!prefab)
			{
				Engine.objects.Add(this);
			}
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value);

		internal Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 localEulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
	}
}
