/*
 * Plays the gameplay scene through the Game helpers and the driver, then checks three things: the
 * driver's log, the draw calls of the latest frame in Driver.Drawn, and component state. Timing
 * tests step scaled time with Driver.Wait and check just before and just after a change, so each
 * tolerance is about 0.1 to 0.2 seconds. Sound checks count log lines, so a count of 2 means the
 * sound started once more after a restart or resume.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// The jobs of the gameplay scene: the phone-call intro, the round, crashes, curtains, pause and time up.
public class GameplayTests
{
	/// <summary>
	/// Reads the vignette opacity from the last space-separated token of its draw line. Invariant
	/// culture keeps the decimal point parsing on any machine locale. First throws when the texture
	/// was not drawn that frame.
	/// </summary>
	private static float Vignette()
	{
		string line = Driver.Drawn.First(drawn => drawn.StartsWith("DrawTexture rageVignetteTexture"));
		return float.Parse(line.Substring(line.LastIndexOf(' ') + 1), CultureInfo.InvariantCulture);
	}

	[Fact]
	public void PhoneRingsIsAnsweredAndTheCallLeadsIntoTheRound()
	{
		// Catching the stapler during the intro must not pick it up, which is why useGravity stays
		// true.
		Game.Gameplay();
		Game.Catch("Stapler");
		Assert.True(Game.Get<Rigidbody>("Stapler").useGravity);
		// The ring starts between 4.9 and 10.1 seconds into the scene.
		Driver.Wait(4.9f);
		Assert.Equal(0, Game.Count("ringTone"));
		Driver.Wait(5.2f);
		Assert.Equal(1, Game.Count("[sound] play ringTone looping"));
		Game.Catch("Phone");
		Assert.Equal(1, Game.Count("[sound] stop ringTone"));
		Assert.Contains("DrawTexture occupiedHandTexture", Driver.Drawn);
		Assert.Equal(1, Game.Count("[sound] play phoneCall"));
		// This counts any sound at volume 0.8 on the camera, so only the call may play at that
		// level.
		Assert.Equal(1, Game.Count(" at volume 0.8 on Main Camera"));
		float call = Game.CallLength();
		// Just before half the call the vignette is still zero.
		Driver.Wait(call / 2 - 0.1f);
		Assert.Equal(0, Vignette());
		// Near the end of the call the vignette is visible, and its sound volume follows its
		// opacity to three decimals.
		Driver.Wait(call / 2 - 0.1f);
		Assert.True(Vignette() > 0);
		Assert.Equal(Vignette(), Game.Get<AudioSource>("VignetteEffect").volume, 3);
		Assert.Contains("TextArea Intro sequence (press ESC to skip)", Driver.Drawn);
		// Another 0.3 seconds passes the end of the call, which starts the office ambience at 0.6
		// and the round clock.
		Driver.Wait(0.3f);
		Assert.Equal(1, Game.Count("[sound] play office"));
		Assert.Equal(1, Game.Count(" at volume 0.6 on Main Camera"));
		Assert.Contains("TextArea  Time left 0:29", Driver.Drawn);
		Game.NoErrors();
	}

	[Fact]
	public void EscapeSkipsThePhoneCall()
	{
		Game.Gameplay();
		// Press spends two frames, and skipping that early means the ring tone never starts.
		Game.Press("escape");
		Driver.Wait(0.1f);
		Assert.Equal(1, Game.Count("[sound] play office"));
		Assert.Equal(0, Game.Count("ringTone"));
		Assert.DoesNotContain("TextArea Intro sequence (press ESC to skip)", Driver.Drawn);
	}

	[Fact]
	public void RoundCountsDownShowingTheStartImageForTwoSeconds()
	{
		Game.Round();
		Assert.Contains("Box startTexture", Driver.Drawn);
		// Two seconds later the start image is gone and the clock has moved from 0:29 to 0:27.
		Driver.Wait(2);
		Assert.DoesNotContain("Box startTexture", Driver.Drawn);
		Assert.Contains("TextArea  Time left 0:27", Driver.Drawn);
	}

	[Fact]
	public void ThrownObjectScoresByItsSpeedAndAWeakHitScoresNothing()
	{
		Game.Round();
		Game.Hit("Stapler", "Keyboard");
		// 12 squared times significance 1 for the stapler; the keyboard's scoring threshold is 15
		Assert.Equal(144, Game.Get<ScoreCounter>("ScoreCounter").GetScore());
		Assert.Equal(1, Game.Count("[sound] play bigCrash at volume 0.6 on Stapler"));
		Assert.Equal(1, Game.Count("[sound] play mediumCrash at volume 0.6 on Keyboard"));
		Assert.Equal("144", Game.Get<TextMesh>("ScoreEffect(Clone)").text);
		// The score text is checked one frame after the hit.
		Driver.Frame();
		Assert.Contains("TextArea  Score 144", Driver.Drawn);
		Game.Hit("Mug", "Computer");
		// Hits add up: 144 plus 288 gives 432.
		Assert.Equal(144 + 288, Game.Get<ScoreCounter>("ScoreCounter").GetScore());
		Assert.Equal(1, Game.Count("[sound] play smallCrash at volume 0.6 on Mug"));
		Game.NoErrors();
	}

	[Fact]
	public void HardHitBreaksTheWindow()
	{
		Game.Round();
		// 644 is the stapler's own 144 plus 500.
		Game.Hit("Stapler", "Window");
		Assert.Null(GameObject.Find("Window"));
		Assert.NotNull(GameObject.Find("BrokenGlass(Clone)"));
		Assert.Equal(1, Game.Count("[sound] play glassBreak"));
		Assert.Equal(144 + 500, Game.Get<ScoreCounter>("ScoreCounter").GetScore());
		Game.NoErrors();
	}

	[Fact]
	public void HardHitOnTheComputerBlacksOutItsDisplay()
	{
		Game.Round();
		// A contact reported without a throw leaves the display texture as it was. Only the thrown
		// stapler blacks it out.
		Driver.Collide(GameObject.Find("Keyboard"), GameObject.Find("Computer"));
		Driver.Frame();
		Assert.Equal("displayTexture", Game.Get<Renderer>("ComputerDisplay").material.mainTexture.name);
		Game.Hit("Stapler", "Computer");
		Assert.Equal("blackScreenTexture", Game.Get<Renderer>("ComputerDisplay").material.mainTexture.name);
	}

	[Fact]
	public void DisplayAnimationCyclesItsFrames()
	{
		Game.Gameplay();
		Renderer display = Game.Get<Renderer>("AnimatedDisplay");
		string[] seen = new string[4];
		// Four samples 0.25 seconds apart show three distinct textures, with the fourth equal to
		// the first, so materials[1] cycles three frames. The frame material 0 stays fixed.
		for (int i = 0; i < 4; i++)
		{
			Driver.Wait(0.25f);
			seen[i] = display.materials[1].mainTexture.name;
		}
		Assert.Equal(3, seen.Distinct().Count());
		Assert.Equal(seen[0], seen[3]);
		Assert.Equal("displayFrameTexture", display.materials[0].mainTexture.name);
	}

	[Fact]
	public void CurtainIsPinnedAtItsChosenCorners()
	{
		Game.Gameplay();
		// One frame lets the curtain attach its anchor colliders. They sit one unit apart along x.
		Driver.Frame();
		Collider[] anchors = Game.Get<InteractiveCloth>("Curtain").attachedColliders;
		Assert.Equal(new[] { "Curtain.anchor1", "Curtain.anchor2" }, anchors.Select(anchor => anchor.name));
		Assert.Equal("(-2.5, 1.5, 5)", anchors[0].transform.position.ToString());
		Assert.Equal("(-1.5, 1.5, 5)", anchors[1].transform.position.ToString());
	}

	[Fact]
	public void PauseStopsTheRoundAndItsMenuActsAtOnce()
	{
		Game.Round();
		InteractiveCloth cloth = Game.Get<InteractiveCloth>("Curtain");
		MouseLook look = Game.Get<MouseLook>("Main Camera");
		Game.Press("escape");
		// With timeScale 0, a second of waiting leaves the clock at 0:29.
		Driver.Wait(1);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("TextArea  Time left 0:29", Driver.Drawn);
		Assert.Contains("Button Resume", Driver.Drawn);
		Assert.Equal(1, Game.Count("[sound] pause office"));
		Assert.False(look.enabled);
		Assert.False(cloth.enabled);
		Assert.False(Screen.lockCursor);
		Driver.Slide("Sound volume", 0.2f);
		Driver.Slide("Mouse sensitivity", 0.5f);
		Driver.Frame();
		Assert.Equal(0.2f, AudioListener.volume);
		// The sensitivity slider maps s to s times 5 plus 0.05, so 0.5 gives 2.55.
		Assert.Equal(0.5f * 5 + 0.05f, look.sensitivityY);
		Game.Click("Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.True(look.enabled);
		Assert.True(cloth.enabled);
		Assert.True(Screen.lockCursor);
		Assert.Equal(2, Game.Count("[sound] play office"));
		// The extra frame keeps the two Escape presses apart. The second press closes the pause
		// menu, and timeScale is back to 1.
		Game.Press("escape");
		Driver.Frame();
		Game.Press("escape");
		Assert.Equal(1, Time.timeScale);
		Game.Press("escape");
		Game.Click("Restart");
		// Restart reloads the scene: once from Play and once now.
		Assert.Equal(2, Game.Count("[scene] gameplayScene"));
		Driver.Wait(0.1f);
		Assert.Contains("TextArea Intro sequence (press ESC to skip)", Driver.Drawn);
		Game.Press("escape");
		Driver.Frame();
		Game.Press("escape");
		// The pause menu's label is Ragequit, unlike Rage Quit on the time-up menu.
		Game.Click("Ragequit");
		Assert.Equal("menuScene", Driver.Scene);
		Game.NoErrors();
	}

	[Fact]
	public void MenuSensitivityReachesMouseLookWhenTheRoundStarts()
	{
		Game.Menu();
		Driver.Slide("Mouse sensitivity", 0.2f);
		Driver.Type("Ann");
		Game.Click("Play");
		// A menu slider of 0.2 gives 0.2 times 5 plus 0.05, which is 1.05 on both axes.
		Assert.Equal(1.05f, Game.Get<MouseLook>("Main Camera").sensitivityX);
		Assert.Equal(1.05f, Game.Get<MouseLook>("Main Camera").sensitivityY);
	}

	[Fact]
	public void TimeUpEntersTheScoreAndItsMenuRestartsOrLeads()
	{
		Game.Round();
		Game.Hit("Stapler", "Keyboard");
		// Thirty seconds runs out the clock, which started at 0:29. The game then freezes, hides
		// the hand cursor and ignores catches.
		Driver.Wait(30);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Game.Get<InteractiveCloth>("Curtain").enabled);
		Assert.Contains("Label    Score: 144", Driver.Drawn);
		Assert.DoesNotContain("DrawTexture freeHandTexture", Driver.Drawn);
		Game.Catch("Mug");
		Assert.True(Game.Get<Rigidbody>("Mug").useGravity);
		Game.Click("Restart");
		Assert.Equal(2, Game.Count("[scene] gameplayScene"));
		Driver.Wait(0.1f);
		// Restart must restore timeScale from 0 to 1.
		Assert.Equal(1, Time.timeScale);
		Game.Press("escape");
		Driver.Wait(31);
		Assert.Contains("Label    Score: 0", Driver.Drawn);
		Game.Click("Rage Quit");
		Assert.Equal("menuScene", Driver.Scene);
		// The 144 round is entered first. The round that scored 0 only ties the last empty 0 row,
		// so it adds no row.
		Assert.Contains(Driver.Drawn, line => line.StartsWith("TextArea 1. Ann 144\n2. empty 0\n"));
		Assert.DoesNotContain(Driver.Drawn, line => line.Contains("Ann 0"));
		Game.NoErrors();
	}
}
