// Stand-in for the Unity engine (not Unity itself): the static classes that the game's scripts call,
// with only those members. Input, contacts and aim come from the driver.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		/// Seconds of scaled game time since the run began.
		public static float time { get; internal set; }

		/// The frame step times timeScale.
		public static float deltaTime { get; internal set; }

		public static float timeScale { get; set; } = 1;
	}

	public enum KeyCode
	{
		Escape
	}

	/// A queued key or button is down for one frame and released the next.
	public static class Input
	{
		internal static List<string> queued = new List<string>();
		private static List<string> down = new List<string>();
		private static List<string> released = new List<string>();

		internal static void NextFrame()
		{
			released = down;
			down = queued;
			queued = new List<string>();
		}

		public static bool GetKey(KeyCode key)
		{
			return down.Contains(key.ToString().ToLowerInvariant());
		}

		public static bool GetKeyUp(string name)
		{
			return released.Contains(name);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return down.Contains("mouse " + button);
		}

		public static bool GetMouseButtonUp(int button)
		{
			return released.Contains("mouse " + button);
		}
	}

	public static class Screen
	{
		public static int width
		{
			get { return 1024; }
		}

		public static int height
		{
			get { return 768; }
		}

		public static bool lockCursor { get; set; }
		public static bool showCursor { get; set; } = true;
	}

	public static class Application
	{
		/// The folder of the running program, unless the driver points it elsewhere.
		public static string dataPath { get; internal set; } = AppContext.BaseDirectory.TrimEnd('/', '\\');

		/// Every object not kept goes at the end of the frame, and the named scene is built.
		public static void LoadLevel(string name)
		{
			if (Driver.scenes.ContainsKey(name))
			{
				Driver.sceneToLoad = name;
			}
			else
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it is not in the build");
			}
		}

		public static void Quit()
		{
			Driver.HasQuit = true;
			Driver.Say("[quit]");
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Driver.Say("[log] " + message);
		}

		public static void LogError(object message)
		{
			Driver.Say("[error] " + message);
		}
	}

	public static class LayerMask
	{
		private static readonly string[] layers =
		{
			"Default", "TransparentFX", "Ignore Raycast", null, "Water", null, null, null,
			"PickablePhysicsObjects", "DisabledPhysicsObjects"
		};

		public static int NameToLayer(string layerName)
		{
			return Array.IndexOf(layers, layerName);
		}
	}

	public static class Physics
	{
		/// Hits the object that the driver put under the crosshair, when its layer is in the mask and
		/// it lies within the distance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			GameObject target = Driver.aimed;
			if (target == null || target.destroyed || (layerMask & (1 << target.layer)) == 0)
			{
				return false;
			}
			hitInfo.distance = (target.transform.position - origin).magnitude;
			hitInfo.rigidbody = target.GetComponent<Rigidbody>();
			return hitInfo.distance <= distance;
		}
	}
}
