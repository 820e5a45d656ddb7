/*
 * Checks the high-score table and the player settings that the launcher loads from the boot
 * folder. Each test boots on its own copies of the files and reboots on the same folder, so a
 * saved change is seen through a fresh load.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// The two recorders that the launcher scene awakes: the high-score table and the player settings.
public class RecorderTests
{
	private static HighScoreRecorder Scores()
	{
		return Game.Get<HighScoreRecorder>("HighscoreRecorder");
	}

	[Fact]
	public void TableIsPaddedToTenEmptyRowsHighestFirst()
	{
		Game.Boot(Game.Scores("Ann", 50, "Bob", 300, "Cid", 120));
		string board = Scores().GetScoresAsStringForGUIBoard();
		Assert.StartsWith("1. Bob 300\n2. Cid 120\n3. Ann 50\n4. empty 0\n", board);
		Assert.EndsWith("9. empty 0\n10. empty 0\n", board);
		// The trailing newline leaves one empty piece after Split, so 11 pieces minus 1 gives 10
		// rows.
		Assert.Equal(10, board.Split('\n').Length - 1);
	}

	[Fact]
	public void NewScoreReplacesTheLastRowOnlyWhenItBeatsItAndIsSaved()
	{
		// eleven rows: the lowest is dropped on load
		string folder = Game.Boot(Game.Scores("a", 10, "b", 20, "c", 30, "d", 40, "e", 50, "f", 60,
			"g", 70, "h", 80, "i", 90, "j", 100, "k", 110));
		string board = Scores().GetScoresAsStringForGUIBoard();
		Assert.EndsWith("9. c 30\n10. b 20\n", board);
		Assert.DoesNotContain(" a 10", board);
		// 20 only ties the last row, so the table is unchanged.
		Scores().AddNewScore(new Score(20, "tie"));
		Assert.Equal(board, Scores().GetScoresAsStringForGUIBoard());
		// 95 beats the last row (20), replaces it and sorts into third place, so c 30 becomes the
		// tenth row.
		Scores().AddNewScore(new Score(95, "new"));
		board = Scores().GetScoresAsStringForGUIBoard();
		Assert.StartsWith("1. k 110\n2. j 100\n3. new 95\n4. i 90\n", board);
		Assert.EndsWith("10. c 30\n", board);
		Scores().SaveScores();
		Game.Reboot(folder);
		Assert.Equal(board, Scores().GetScoresAsStringForGUIBoard());
	}

	[Fact]
	public void FirstLaunchWithoutDataFilesStartsFromAnEmptyTableAndDefaultSettings()
	{
		string folder = Game.Boot();
		File.Delete(Path.Combine(folder, "score.xml"));
		File.Delete(Path.Combine(folder, "settings.xml"));
		Game.Reboot(folder);
		// With no data files the launcher still reaches the intro in two frames. It uses an empty
		// name and 0.7 for both volume and sensitivity.
		Driver.Frame();
		Driver.Frame();
		Assert.Equal("introScene", Driver.Scene);
		Assert.Equal(0.7f, AudioListener.volume);
		PlayerSettingsRecorder settings = Game.Get<PlayerSettingsRecorder>("PlayerSettingsRecorder");
		Assert.Equal("", settings.PlayerName);
		Assert.Equal(0.7f, settings.MouseSensitivity);
		// 5 beats the padded empty 0, so it enters and sorts first.
		Scores().AddNewScore(new Score(5, "Ann"));
		string board = Scores().GetScoresAsStringForGUIBoard();
		Assert.StartsWith("1. Ann 5\n2. empty 0\n", board);
		Assert.EndsWith("10. empty 0\n", board);
		Game.NoErrors();
	}

	[Fact]
	public void SettingsAreSavedAndLoadedBack()
	{
		string folder = Game.Boot();
		PlayerSettingsRecorder settings = Game.Get<PlayerSettingsRecorder>("PlayerSettingsRecorder");
		Assert.Equal("", settings.PlayerName);
		Assert.Equal(0.7f, settings.SoundVolume);
		settings.PlayerName = "Ann";
		settings.SoundVolume = 0.25f;
		settings.MouseSensitivity = 0.5f;
		// Saving, then rebooting on the same folder, shows that all three values round-trip
		// through settings.xml.
		settings.SaveSettings();
		Game.Reboot(folder);
		settings = Game.Get<PlayerSettingsRecorder>("PlayerSettingsRecorder");
		Assert.Equal("Ann", settings.PlayerName);
		Assert.Equal(0.25f, settings.SoundVolume);
		Assert.Equal(0.5f, settings.MouseSensitivity);
	}
}
