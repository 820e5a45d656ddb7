// Stand-in for the Unity engine (not Unity itself): the components that the game's scripts use, with
// only the members they call. No physics solver, renderer or sound output: state is kept, and what is
// played is written to the run's log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Renderer renderer
		{
			get { return gameObject.renderer; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public Component GetComponent(string type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName)
		{
			gameObject.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value)
		{
			gameObject.SendMessage(methodName, value);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type required;

		public RequireComponent(Type requiredComponent)
		{
			required = requiredComponent;
		}
	}

	public enum Space
	{
		World,
		Self
	}

	public sealed class Transform : Component
	{
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Vector3 forward
		{
			get { return rotation * new Vector3(0, 0, 1); }
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position = position + (relativeTo == Space.World ? translation : rotation * translation);
		}

		/// Turns the forward axis towards the point, keeping the up axis upright.
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 to = worldPosition - position;
			float yaw = (float) Math.Atan2(to.x, to.z) / 2;
			float pitch = (float) Math.Atan2(-to.y, Math.Sqrt(to.x * to.x + to.z * to.z)) / 2;
			float cy = (float) Math.Cos(yaw), sy = (float) Math.Sin(yaw);
			float cp = (float) Math.Cos(pitch), sp = (float) Math.Sin(pitch);
			rotation = new Quaternion(cy * sp, sy * cp, -sy * sp, cy * cp);
		}

		public Vector3 TransformPoint(Vector3 position)
		{
			return this.position + rotation * position;
		}
	}

	public class Renderer : Component
	{
		public Material[] materials = new Material[1];

		public Material material
		{
			get { return materials[0]; }
			set { materials[0] = value; }
		}
	}

	public sealed class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;
	}

	public class Collider : Component
	{
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public Vector3 center;
	}

	public sealed class Camera : Behaviour
	{
		/// The first enabled camera on an object tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (GameObject thing in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera camera = thing.GetComponent<Camera>();
					if (camera != null && camera.enabled)
					{
						return camera;
					}
				}
				return null;
			}
		}
	}

	public sealed class TextMesh : Component
	{
		public string text;
	}

	/// A cloth simulated by the engine; here it keeps its settings and the colliders it is attached to.
	public sealed class InteractiveCloth : Behaviour
	{
		public Mesh mesh;
		public float thickness = 0.2f;
		private readonly List<Collider> attached = new List<Collider>();

		public Collider[] attachedColliders
		{
			get { return attached.ToArray(); }
		}

		public void AttachToCollider(Collider collider)
		{
			attached.Add(collider);
		}
	}

	public enum AudioRolloffMode
	{
		Logarithmic,
		Linear
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// Plays in real frame time, whatever Time.timeScale is; a non-looping clip ends after its length.
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public AudioRolloffMode rolloffMode;
		private bool playing;
		private bool paused;
		private float startedAt;
		private float pausedAt;

		public bool isPlaying
		{
			get { return playing && clip != null && (loop || Driver.realTime - startedAt < clip.length); }
		}

		/// Plays from the start, or on from where Pause left it.
		public void Play()
		{
			startedAt = Driver.realTime - (paused ? pausedAt : 0);
			playing = true;
			paused = false;
			if (clip != null)
			{
				Driver.Say("[sound] play " + clip.name + (loop ? " looping" : "") + " at volume " + Driver.Text(volume) + " on " + name);
			}
		}

		public void Pause()
		{
			if (isPlaying)
			{
				pausedAt = Driver.realTime - startedAt;
				paused = true;
				playing = false;
				Driver.Say("[sound] pause " + clip.name + " on " + name);
			}
		}

		public void Stop()
		{
			if (isPlaying)
			{
				Driver.Say("[sound] stop " + clip.name + " on " + name);
			}
			playing = false;
			paused = false;
		}
	}
}
