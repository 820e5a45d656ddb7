using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Plays the game through the example's scenes and the stand-in's driver, each run on its own copy of
/// the data files.
public static class Game
{
	static Game()
	{
		Scenes.Register();
	}

	/// Boots on fresh copies of settings.xml and score.xml (or the given scores) and returns their folder.
	public static string Boot(string scores = null)
	{
		string folder = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		File.Copy(Path.Combine(AppContext.BaseDirectory, "settings.xml"), Path.Combine(folder, "settings.xml"));
		File.Copy(Path.Combine(AppContext.BaseDirectory, "score.xml"), Path.Combine(folder, "score.xml"));
		if (scores != null)
		{
			File.WriteAllText(Path.Combine(folder, "score.xml"), scores);
		}
		Reboot(folder);
		return folder;
	}

	/// Boots again on the files that an earlier run left in the folder.
	public static void Reboot(string folder)
	{
		Driver.SetDataPath(folder);
		Driver.Boot("launcherScene");
	}

	/// A score.xml holding these name and score pairs.
	public static string Scores(params object[] pairs)
	{
		string rows = "";
		for (int i = 0; i < pairs.Length; i += 2)
		{
			rows += "<Score><ScoreAmount>" + pairs[i + 1] + "</ScoreAmount><PlayerName>" + pairs[i] + "</PlayerName></Score>";
		}
		return "<ScoreCollection><Scores>" + rows + "</Scores></ScoreCollection>";
	}

	/// From the launcher through the intro, skipped with Escape, to the menu.
	public static string Menu(string scores = null)
	{
		string folder = Boot(scores);
		Driver.Frame();
		Press("escape");
		Assert.Equal("menuScene", Driver.Scene);
		return folder;
	}

	/// From the menu with a name to the phone-call intro of a round.
	public static void Gameplay()
	{
		Menu();
		Driver.Type("Ann");
		Click("Play");
		Assert.Equal("gameplayScene", Driver.Scene);
	}

	/// Answers the phone, waits out the call and throws the phone away, so the round has begun
	/// with a free hand.
	public static void Round()
	{
		Gameplay();
		Driver.Wait(10.1f);
		Catch("Phone");
		Driver.Wait(CallLength());
		Mouse();
		Assert.Contains("TextArea  Time left 0:29", Driver.Drawn);
	}

	public static float CallLength()
	{
		return Camera.main.GetComponent<AudioSource>().clip.length;
	}

	public static void Press(string key)
	{
		Driver.Key(key);
		Driver.Frame();
		Driver.Frame();
	}

	public static void Click(string button)
	{
		Driver.Click(button);
		Driver.Frame();
		Driver.Frame();
	}

	public static void Mouse()
	{
		Driver.Mouse(0);
		Driver.Frame();
		Driver.Frame();
	}

	/// Aims at the object, releases the left button and lets the game take it in.
	public static void Catch(string name)
	{
		Driver.Aim(GameObject.Find(name));
		Mouse();
		Driver.Wait(0.1f);
	}

	/// Catches the object and throws it, then reports its contact with the other.
	public static void Hit(string thrown, string hit)
	{
		Catch(thrown);
		Mouse();
		Driver.Collide(GameObject.Find(thrown), GameObject.Find(hit));
		Driver.Frame();
	}

	public static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static int Count(string logged)
	{
		return Driver.Log.Count(line => line.Contains(logged));
	}

	public static void NoErrors()
	{
		Assert.DoesNotContain(Driver.Log, line => line.StartsWith("[error]"));
	}
}
