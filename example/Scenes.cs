using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's five scenes, built in code as the Unity editor's scene files would hold them: the
/// objects, tags, components and inspector values that the scripts look up. The art is blank: every
/// texture or skin field left empty gets a 64x64 placeholder named after the field, and clips are
/// silent, with a name and a length.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Driver.AddScene("launcherScene", Launcher);
		Driver.AddScene("introScene", Intro);
		Driver.AddScene("menuScene", Menu);
		Driver.AddScene("gameplayScene", Gameplay);
		Driver.AddScene("endScene", End);
	}

	private static T Add<T>(GameObject thing) where T : Component
	{
		T part = thing.AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.FieldType == typeof(Texture))
			{
				field.SetValue(part, new Texture(field.Name, 64, 64));
			}
			if (field.FieldType == typeof(GUISkin))
			{
				field.SetValue(part, new GUISkin { name = field.Name });
			}
		}
		return part;
	}

	private static GameObject Thing(string name, string tag, float x, float y, float z)
	{
		GameObject thing = new GameObject(name);
		thing.tag = tag;
		thing.transform.position = new Vector3(x, y, z);
		return thing;
	}

	private static void Looks(GameObject thing, params string[] textures)
	{
		thing.AddComponent<Renderer>().materials = Array.ConvertAll(textures, name => new Material { mainTexture = new Texture(name, 64, 64) });
	}

	private static void Launcher()
	{
		new GameObject("HighscoreRecorder").AddComponent<HighScoreRecorder>();
		new GameObject("PlayerSettingsRecorder").AddComponent<PlayerSettingsRecorder>();
		new GameObject("Launcher").AddComponent<LauncherBehavior>();
	}

	private static void Intro()
	{
		GameObject intro = new GameObject("IntroSequence");
		intro.AddComponent<AudioSource>();
		Add<IntroSequenceBehavior>(intro).introAudio = new AudioClip("introNarration", 20f);
		// one subtitle for each text image, shown while it is
		SubtitlerBehavior subtitler = Add<SubtitlerBehavior>(new GameObject("Subtitler"));
		subtitler.subtitleTexts = new[]
		{
			"Lorrolio: all your metalwork needs.", "Made just the way the customer wants.",
			"Skilled men do the work.", "Roope Sorvi, CEO.", "Call Roope!"
		};
		subtitler.subtitleTimings = new[] { 9.9f, 18.9f, 25.3f, 31.7f, 41.0f };
		subtitler.subtitleDurations = new[] { 9.0f, 6.4f, 6.4f, 4.7f, 7.8f };
		new GameObject("QuitGame").AddComponent<QuitGameBehavior>();
	}

	private static void Menu()
	{
		GameObject notification = Driver.Prefab("EnterNameNotification");
		Add<NotificationBehavior>(notification);
		Add<MenuSceneController>(new GameObject("MenuSceneController")).enterNameNotificationPrefab = notification;
	}

	private static void Gameplay()
	{
		GameObject scoreEffect = Driver.Prefab("ScoreEffect");
		Looks(scoreEffect, "scoreText");
		scoreEffect.AddComponent<RisingScore3DText>();
		GameObject glassSound = Driver.Prefab("GlassSoundPlayer");
		glassSound.AddComponent<LocationSoundPlayerBehavior>().audioClipSelection = new[]
		{
			new AudioClip("glassBreak1", 1.5f), new AudioClip("glassBreak2", 1.2f)
		};
		GameObject brokenGlass = Driver.Prefab("BrokenGlass");
		Looks(brokenGlass, "brokenGlassTexture");

		Add<GameplaySceneController>(new GameObject("GameplaySceneController"));
		Add<ScoreCounter>(new GameObject("ScoreCounter"));
		Add<PauseMenuBehavior>(new GameObject("PauseMenu"));

		GameObject camera = Thing("Main Camera", "MainCamera", 0, 1.6f, 0);
		camera.AddComponent<Camera>();
		camera.AddComponent<MouseLook>();
		camera.AddComponent<AudioSource>();
		GameAudioPlayer audioPlayer = camera.AddComponent<GameAudioPlayer>();
		audioPlayer.gameplaySongs = new[] { new AudioClip("officeRock", 95f), new AudioClip("officePolka", 80f) };
		audioPlayer.phoneCalls = new[] { new AudioClip("phoneCallAngryBoss", 4f), new AudioClip("phoneCallAngryClient", 6f) };
		audioPlayer.gameplayMusicVolume = 0.6f;
		audioPlayer.phoneCallVolume = 0.8f;
		camera.AddComponent<CatchAndThrowBehavior>();

		GameObject vignette = new GameObject("VignetteEffect");
		vignette.AddComponent<AudioSource>().clip = new AudioClip("heartbeat", 1f);
		Add<RageVignetteBehavior>(vignette).rageVignetteChangeSpeed = 6f;
		Add<GUICrosshairBehavior>(Thing("GUIHand", "GUIHand", 0, 0, 0));

		GameObject phone = Thing("Phone", "PhoneGameObject", 0.5f, 1f, 1.5f);
		phone.AddComponent<Rigidbody>();
		phone.AddComponent<AudioSource>();
		Looks(phone, "phoneScreenOffTexture");
		Add<PhoneGameObjectBehavior>(phone).ringTone = new AudioClip("ringTone", 2f);

		// A throw at 12 makes a big crash and scores with the stapler, a medium one and no score with
		// the keyboard, a small one and a score with the mug.
		PhysicsObject("Stapler", 0, 1, 2, scoreEffect, 2, 5, 10, 4, 1);
		PhysicsObject("Keyboard", 0.3f, 1, 2, scoreEffect, 5, 10, 20, 15, 1);
		PhysicsObject("Mug", -0.3f, 1, 2, scoreEffect, 10, 20, 30, 6, 2);

		Add<ComputerCrashBehavior>(Thing("Computer", "Untagged", 1, 1, 3)).crashDisplayBlackeningTreshold = 8;
		GameObject display = Thing("ComputerDisplay", "Untagged", 1, 1.4f, 3);
		Looks(display, "displayTexture");
		Add<DisplayCrashBehavior>(display).displayBreakTreshold = 8;
		GameObject animatedDisplay = Thing("AnimatedDisplay", "Untagged", -1, 1.4f, 3);
		Looks(animatedDisplay, "displayFrameTexture", "displayScreenTexture");
		ComputerDisplayAnimationPlayerBahavior animation = animatedDisplay.AddComponent<ComputerDisplayAnimationPlayerBahavior>();
		animation.frames = new[] { new Texture("frame0", 64, 64), new Texture("frame1", 64, 64), new Texture("frame2", 64, 64) };
		animation.fps = 4;

		GameObject window = Thing("Window", "Untagged", 0, 1.5f, 4);
		Looks(window, "glassTexture");
		GlassBehavior glass = window.AddComponent<GlassBehavior>();
		glass.brokenGlassPrefab = brokenGlass;
		glass.glassBreakScoreAmount = 500;
		glass.scoreEffectPrefab = scoreEffect;
		glass.glassBreakSoundPlayerPrefab = glassSound;

		GameObject curtain = Thing("Curtain", "Curtain", -2, 1.5f, 4);
		InteractiveCloth cloth = curtain.AddComponent<InteractiveCloth>();
		cloth.mesh = new Mesh { bounds = new Bounds(new Vector3(0, 0, 0), new Vector3(1, 0, 2)) };
		cloth.thickness = 0.02f;
		CornerAnchorForRectCloth anchors = curtain.AddComponent<CornerAnchorForRectCloth>();
		anchors.EnableAnchorAtVertex1 = true;
		anchors.EnableAnchorAtVertex2 = true;
	}

	private static void PhysicsObject(string name, float x, float y, float z, GameObject scoreEffect,
		float small, float medium, float big, float scoring, int significance)
	{
		GameObject thing = Thing(name, "PhysicsObject", x, y, z);
		thing.AddComponent<Rigidbody>();
		CrashEvaluator crash = thing.AddComponent<CrashEvaluator>();
		crash.smallCrashTreshold = small;
		crash.mediumCrashTreshold = medium;
		crash.bigCrashTreshold = big;
		crash.smallCrash = new AudioClip("smallCrash", 0.5f);
		crash.mediumCrash = new AudioClip("mediumCrash", 0.8f);
		crash.bigCrash = new AudioClip("bigCrash", 1.2f);
		crash.crashScoringTreshold = scoring;
		crash.objectSignificance = significance;
		crash.scoreEffectPrefab = scoreEffect;
	}

	private static void End()
	{
		Add<EndSceneBehavior>(new GameObject("EndScene"));
	}
}
