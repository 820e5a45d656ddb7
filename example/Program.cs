using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the Unity player's part in a console: builds the scenes, loads launcherScene, runs the
/// frames, reads one typed command a line and prints what a player would see and hear. It ends when
/// the game quits or the input ends.
/// </summary>
public static class Program
{
	private const string Help = "commands: wait SECONDS | show | key NAME | mouse | click TEXT | type TEXT | slide LABEL VALUE | aim NAME | collide A B | look NAME";

	public static void Main()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Driver.Echo = Console.WriteLine;
		Scenes.Register();
		Console.WriteLine(Help);
		Driver.Boot("launcherScene");
		Driver.Frame();
		string line;
		while (!Driver.HasQuit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2);
			string rest = words.Length > 1 ? words[1].Trim() : "";
			try
			{
				Command(words[0], rest);
			}
			catch (FormatException)
			{
				Console.WriteLine(Help);
			}
		}
	}

	private static void Command(string verb, string rest)
	{
		switch (verb)
		{
		case "wait":
			Driver.Wait(float.Parse(rest));
			break;
		case "show":
			Console.WriteLine("scene " + Driver.Scene + ", time scale " + Driver.Text(Time.timeScale) +
				", cursor " + (Screen.lockCursor ? "locked" : "free") + ", volume " + Driver.Text(AudioListener.volume));
			foreach (string drawn in Driver.Drawn)
			{
				Console.WriteLine("  " + drawn.TrimEnd('\n').Replace("\n", "\n    "));
			}
			break;
		case "key":
			Driver.Key(rest);
			Press();
			break;
		case "mouse":
			Driver.Mouse(0);
			Press();
			break;
		case "click":
			Driver.Click(rest);
			Press();
			break;
		case "type":
			Driver.Type(rest);
			Press();
			break;
		case "slide":
			int cut = rest.LastIndexOf(' ');
			if (cut < 0)
			{
				throw new FormatException();
			}
			Driver.Slide(rest.Substring(0, cut), float.Parse(rest.Substring(cut + 1)));
			Press();
			break;
		case "aim":
			Driver.Aim(Named(rest));
			break;
		case "collide":
			string[] names = rest.Split(' ');
			GameObject a = Named(names[0]);
			GameObject b = names.Length > 1 ? Named(names[1]) : null;
			if (a != null && b != null)
			{
				Driver.Collide(a, b);
				Driver.Frame();
			}
			break;
		case "look":
			GameObject thing = Named(rest);
			if (thing != null)
			{
				Look(thing);
			}
			break;
		case "":
			break;
		default:
			Console.WriteLine(Help);
			break;
		}
	}

	/// A key, button or GUI input is down for one frame and released in the next.
	private static void Press()
	{
		Driver.Frame();
		Driver.Frame();
	}

	private static GameObject Named(string name)
	{
		GameObject thing = GameObject.Find(name);
		if (thing == null)
		{
			Console.WriteLine("no object named " + name);
		}
		return thing;
	}

	private static void Look(GameObject thing)
	{
		Console.WriteLine(thing.name + ": tag " + thing.tag + ", layer " + thing.layer + ", position " + thing.transform.position);
		foreach (Component part in Driver.ComponentsOf(thing))
		{
			List<string> shown = new List<string>();
			if (part is Behaviour behaviour)
			{
				shown.Add(behaviour.enabled ? "enabled" : "disabled");
			}
			foreach (FieldInfo field in part.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object value = field.GetValue(part);
				if (value is float number)
				{
					shown.Add(field.Name + " " + Driver.Text(number));
				}
				else if (value is int || value is bool || value is string || value is Vector3)
				{
					shown.Add(field.Name + " " + value);
				}
			}
			if (part is AudioSource sound)
			{
				shown.Add("clip " + (sound.clip == null ? "none" : sound.clip.name) + (sound.isPlaying ? " playing" : " not playing"));
			}
			if (part is Renderer renderer)
			{
				foreach (Material material in renderer.materials)
				{
					shown.Add("texture " + material.mainTexture.name + (material.color.a < 1 ? " alpha " + Driver.Text(material.color.a) : ""));
				}
			}
			Console.WriteLine("  " + part.GetType().Name + (shown.Count > 0 ? ": " + string.Join(", ", shown) : ""));
		}
	}
}
