/*
 * Drives the scenes outside a round: launcher, intro, menu and end. Each test boots on its own
 * copies of settings.xml and score.xml, and some read those files back after Rage Quit. Most
 * checks compare the latest frame's draw calls, or the driver's scene name and quit flag, before
 * and after short waits.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using Xunit;

/// The jobs outside a round: start, intro, menu, settings, board, Rage Quit and the end scene.
public class MenuTests
{
	[Fact]
	public void LauncherDrawsOneFrameThenLoadsTheIntroWithTheRecordersLoaded()
	{
		// The launcher needs exactly one frame before the intro loads. Its recorders are still
		// found there, with the score file and settings already read.
		Game.Boot(Game.Scores("Bob", 300));
		Assert.Equal("launcherScene", Driver.Scene);
		Driver.Frame();
		Assert.Equal("introScene", Driver.Scene);
		Assert.StartsWith("1. Bob 300\n", Game.Get<HighScoreRecorder>("HighscoreRecorder").GetScoresAsStringForGUIBoard());
		Assert.Equal(0.7f, Game.Get<PlayerSettingsRecorder>("PlayerSettingsRecorder").SoundVolume);
		Game.NoErrors();
	}

	[Fact]
	public void IntroShowsItsImagesAndSubtitlesOnTimeThenTheMenu()
	{
		Game.Boot();
		Driver.Frame();
		// Exact arrays mean nothing else is drawn at each point. The intro reaches its later
		// images at about 8, 12, 37 and 43 seconds.
		Driver.Wait(2);
		Assert.Equal(0.7f, AudioListener.volume);
		Assert.Equal(new[] { "DrawTexture startSplashDrarorel" }, Driver.Drawn);
		Driver.Wait(6);
		Assert.Equal(new[] { "DrawTexture logoImage" }, Driver.Drawn);
		Driver.Wait(4);
		Assert.Equal(new[] { "DrawTexture metalworksImage", "DrawTexture textLorrolioMetalliTyoTarpeet", "TextArea Lorrolio: all your metalwork needs." }, Driver.Drawn);
		Driver.Wait(25);
		Assert.Equal(new[] { "DrawTexture contactImage" }, Driver.Drawn);
		Driver.Wait(6);
		Assert.Equal(new[] { "DrawTexture contactImage", "DrawTexture textSoitaRoopelle", "TextArea Call Roope!" }, Driver.Drawn);
		Assert.Equal(3, Game.Count("[sound] play introNarration"));
		// The intro hands over to the menu between 48.7 and 48.9 seconds.
		Driver.Wait(5.7f);
		Assert.Equal("introScene", Driver.Scene);
		Driver.Wait(0.2f);
		Assert.Equal("menuScene", Driver.Scene);
		Game.NoErrors();
	}

	[Fact]
	public void EscapeSkipsTheIntro()
	{
		Game.Boot();
		Driver.Frame();
		Driver.Wait(1);
		// Escape needs only one frame to leave the intro.
		Driver.Key("escape");
		Driver.Frame();
		Assert.Equal("menuScene", Driver.Scene);
	}

	[Fact]
	public void PlayAsksForANameFirstThenStoresItAndLoadsTheRound()
	{
		Game.Menu();
		Game.Click("Play");
		Assert.Equal("menuScene", Driver.Scene);
		Assert.Contains("TextArea  Please enter name first ", Driver.Drawn);
		// The name warning lasts about two seconds: it is there at 1.9 and gone at 2.1.
		Driver.Wait(1.9f);
		Assert.Contains("TextArea  Please enter name first ", Driver.Drawn);
		Driver.Wait(0.2f);
		Assert.DoesNotContain("TextArea  Please enter name first ", Driver.Drawn);
		// A 30-character name is cut to its first 25 characters.
		Driver.Type("Abcdefghijklmnopqrstuvwxyz0123");
		Driver.Frame();
		Assert.Contains("TextField Abcdefghijklmnopqrstuvwxy", Driver.Drawn);
		Game.Click("Play");
		Assert.Equal("gameplayScene", Driver.Scene);
		Assert.Equal("Abcdefghijklmnopqrstuvwxy", Game.Get<PlayerSettingsRecorder>("PlayerSettingsRecorder").PlayerName);
	}

	[Fact]
	public void SlidersSetTheVolumeAndTheStoredSettings()
	{
		Game.Menu();
		Driver.Slide("Sound volume", 0.3f);
		Driver.Slide("Mouse sensitivity", 1.5f);
		Driver.Frame();
		PlayerSettingsRecorder settings = Game.Get<PlayerSettingsRecorder>("PlayerSettingsRecorder");
		Assert.Equal(0.3f, AudioListener.volume);
		Assert.Equal(0.3f, settings.SoundVolume);
		// A sensitivity of 1.5 is stored as 1.
		Assert.Equal(1f, settings.MouseSensitivity);
	}

	[Fact]
	public void BoardShowsTheScoreFile()
	{
		Game.Menu(Game.Scores("Ann", 50, "Bob", 300));
		// Rows are sorted highest first and padded to ten with empty 0.
		Assert.Contains("TextArea 1. Bob 300\n2. Ann 50\n3. empty 0\n4. empty 0\n5. empty 0\n6. empty 0\n7. empty 0\n8. empty 0\n9. empty 0\n10. empty 0\n", Driver.Drawn);
	}

	[Fact]
	public void RageQuitWritesBothFilesAndTheEndSceneQuitsAfterThreeSeconds()
	{
		string folder = Game.Menu(Game.Scores("Bob", 300));
		Driver.Type("Ann");
		Driver.Slide("Sound volume", 0.4f);
		Game.Click("Rage Quit");
		Assert.Equal("endScene", Driver.Scene);
		SettingsContainer settings;
		using (FileStream file = File.OpenRead(Path.Combine(folder, "settings.xml")))
		{
			// Settings are read back through the SettingsContainer XML shape.
			settings = (SettingsContainer) new XmlSerializer(typeof(SettingsContainer)).Deserialize(file);
		}
		Assert.Equal("Ann", settings.PlayerName);
		Assert.Equal(0.4f, settings.SoundVolume);
		Assert.Contains("<PlayerName>empty</PlayerName>", File.ReadAllText(Path.Combine(folder, "score.xml")));
		Assert.Contains("DrawTexture endScreenTexture", Driver.Drawn);
		// The end scene quits between 2.9 and 3.1 seconds after it loads.
		Driver.Wait(2.9f);
		Assert.False(Driver.HasQuit);
		Driver.Wait(0.2f);
		Assert.True(Driver.HasQuit);
		Game.NoErrors();
	}

	[Fact]
	public void EscapeOrAClickQuitsTheEndSceneAtOnce()
	{
		Game.Menu();
		Game.Click("Rage Quit");
		Game.Press("escape");
		Assert.True(Driver.HasQuit);
		// The second half boots afresh, so the quit flag checked next comes from the mouse click.
		Game.Menu();
		Game.Click("Rage Quit");
		Game.Mouse();
		Assert.True(Driver.HasQuit);
	}
}
