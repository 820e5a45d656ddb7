// Stand-in for the Unity engine (not Unity itself): Object and GameObject, with only the members that
// the game's scripts call, doing their work as Unity documents it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// Copies a prefab with its components and their public field values, places the copy and
		/// awakes it.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject prefab = (GameObject) original;
			Driver.deferring++;
			GameObject copy = new GameObject(prefab.name + "(Clone)");
			copy.tag = prefab.tag;
			copy.layer = prefab.layer;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component part in prefab.components)
			{
				if (part is Transform)
				{
					continue;
				}
				Component made = copy.components.Find(c => c.GetType() == part.GetType()) ?? copy.AddComponent(part.GetType());
				foreach (FieldInfo field in part.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					object value = field.GetValue(part);
					if (value is Material[] materials)
					{
						value = Array.ConvertAll(materials, m => m.Clone());
					}
					field.SetValue(made, value);
				}
				if (part is Behaviour behaviour)
				{
					((Behaviour) made).enabled = behaviour.enabled;
				}
			}
			Driver.EndDeferring();
			return copy;
		}

		/// The object goes at the end of the frame.
		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject && !Driver.doomed.Contains(gameObject))
			{
				Driver.doomed.Add(gameObject);
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject) target).kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		internal bool destroyed;
		internal bool isPrefab;

		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public Transform transform { get; }

		/// The new object lives in the loaded scene.
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Driver.live.Add(this);
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public static GameObject Find(string name)
		{
			return Driver.live.Find(g => g.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Driver.live.Find(g => g.tag == tag);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Driver.live.FindAll(g => g.tag == tag).ToArray();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T) AddComponent(typeof(T));
		}

		/// Adds the [RequireComponent] types first; the new component is awoken at once on a live
		/// object.
		internal Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(need.required) == null)
				{
					AddComponent(need.required);
				}
			}
			Component part = (Component) Activator.CreateInstance(type);
			part.gameObject = this;
			components.Add(part);
			Driver.Awaken(part);
			return part;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c));
		}

		public Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T) GetComponent(typeof(T));
		}

		public void SendMessage(string methodName)
		{
			Send(methodName, new object[0]);
		}

		public void SendMessage(string methodName, object value)
		{
			Send(methodName, new object[] { value });
		}

		/// Calls the method on every component that has it, whatever its access, and logs an error
		/// when none has.
		private void Send(string methodName, object[] args)
		{
			bool received = false;
			foreach (Component part in components.ToArray())
			{
				received |= Driver.Invoke(part, methodName, args);
			}
			if (!received)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}
	}
}
