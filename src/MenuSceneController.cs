using UnityEngine;

/// This script defines the behavior for the menu scene.
public class MenuSceneController : MonoBehaviour
{
	public GameObject enterNameNotificationPrefab;

	/// the background image to use
	public Texture menuBackground;

	private string highScoreString = "Error while retrieving high scores";
	private string playerName = string.Empty;
	
	private float soundVolumeSliderValue = 0.7f; 
	private float mouseSensitivitySliderValue = 0.7f; 

	/// the global GUI style to use
	public GUISkin menuGUISkin;
	
	// reference to the component that keeps track
	// of the highscores
	private HighScoreRecorder highscoreRecorder;
	
	// reference to the component that keeps track
	// of player settings
	private PlayerSettingsRecorder playerSettingsRecorder;


	/// Awake is called when the game behavior object is first loaded.
	void Awake ()
	{
		// We want the HighScoreRecorder gameobject/script live on the whole
		// duration of the game. 
		if (highscoreRecorder == null)
		{
			// The settings and high-score objects must already exist by these names when the menu
			// scene wakes.
			GameObject gameObject = GameObject.Find("HighscoreRecorder");
			highscoreRecorder = (HighScoreRecorder) gameObject.GetComponent(typeof(HighScoreRecorder));
		}

		// We want the PlayerSettingsRecorder gameobject/script live on the whole
		// duration of the game. 
		if (playerSettingsRecorder == null)
		{
			GameObject gameObject = GameObject.Find("PlayerSettingsRecorder");
			playerSettingsRecorder = (PlayerSettingsRecorder) gameObject.GetComponent(typeof(PlayerSettingsRecorder));
		}

	}

	/// Start is called when the scene objects come alive in game.
	void Start()
	{
		// set defaults 
		Time.timeScale = 1.0f;
		// The cursor is turned on here because the gameplay scene may have locked or hidden it.
		Screen.showCursor = true;

		// get the highscore strings
		highScoreString = highscoreRecorder.GetScoresAsStringForGUIBoard();

		// load player name
		playerName = playerSettingsRecorder.PlayerName;
		
		// set the slider sound volume
		soundVolumeSliderValue = playerSettingsRecorder.SoundVolume;

		// load player sensitivity
		mouseSensitivitySliderValue = playerSettingsRecorder.MouseSensitivity;

	}

	/// The method draws the graphics and handles the button events.
	void OnGUI () 
	{
		GUI.depth = 2;

		// Draw the menu background, which spans the entire screen
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), menuBackground);

		// Use the global GUI style
		GUI.skin = menuGUISkin;

		// Make a minimized rect area for GUI to use as placeholder
		GUILayout.BeginArea(new Rect((Screen.width/2-400), (Screen.height/2-200), 800, 400));
		
		// Make a horizontal area that takes up the whole minimized rect area
		GUILayout.BeginHorizontal ("box");
		
		// Put a flexible space to put space left of options and fit them in rect
		GUILayout.FlexibleSpace();
		

		// LEFT COLUMN ___________________________________________________________________________
		// Add a vertical area that takes up whole vertical area in container
		GUILayout.BeginVertical("verticalContainer200");
		
		// flexible space, which should fill to be spread evenly
		GUILayout.FlexibleSpace();
		
		// Add a text label
		GUILayout.Label("Your name");

		// Input for player name
		playerName = GUILayout.TextField(playerName, 25);

		// flexible space, which should fill to be spread evenly
		GUILayout.FlexibleSpace();
		
		// Add a text label
		GUILayout.Label("Sound volume");

		// add slider for sound volume
		float tempSoundVolumeSliderValue = GUILayout.HorizontalSlider(soundVolumeSliderValue, 0.0f, 1.0f);		
		// Values are saved and applied only when the slider moves, so nothing is written on frames
		// without a change.
		if( tempSoundVolumeSliderValue != soundVolumeSliderValue )
		{
	    	playerSettingsRecorder.SoundVolume = tempSoundVolumeSliderValue;
   			soundVolumeSliderValue = tempSoundVolumeSliderValue;
			// AudioListener.volume sets the volume for the whole game, so the change is heard at
			// once.
			AudioListener.volume = tempSoundVolumeSliderValue;
		}
		
		// flexible space, which should fill to be spread evenly
		GUILayout.FlexibleSpace();

		// Add a text label
		GUILayout.Label("Mouse sensitivity");
		
		// add slider for mouse sensitivity
		float tempMouseSensitivitySliderValue = GUILayout.HorizontalSlider(mouseSensitivitySliderValue, 0.0f, 1.0f);		
		if( tempMouseSensitivitySliderValue != mouseSensitivitySliderValue )
		{
	    	playerSettingsRecorder.MouseSensitivity = tempMouseSensitivitySliderValue;
   			mouseSensitivitySliderValue = tempMouseSensitivitySliderValue;
		}

		// flexible space, which should fill to be spread evenly
		GUILayout.FlexibleSpace();
		
		// End the vertical column
		GUILayout.EndVertical();
		
		// flexible space, which should fill to be spread evenly
		GUILayout.FlexibleSpace();
		
		
		// RIGHT COLUMN __________________________________________________________________
		// Add a vertical area that takes up whole vertical area in container
		GUILayout.BeginVertical("verticalContainer200");
		
		// flexible space, which should fill to be spread evenly
		GUILayout.FlexibleSpace();
		
		
		// Make the play button.
		if (GUILayout.Button ("Play"))
		{

			// A name of only spaces passes this check; only a fully empty name is refused.
			if (playerName.Equals(string.Empty))
			{
				// if nobody has entered name into the small text box
				// dont start the game. give the user a notification on this matter
				Instantiate(enterNameNotificationPrefab, new Vector3(0,0,0), new Quaternion());
			}
			else
			{
				// save the player name to the configuration
				playerSettingsRecorder.PlayerName = playerName;
				
				// start the game at the scene indicated by internal
				// names of the level
				Application.LoadLevel("gameplayScene");
			}
		}
		
		// flexible space, which should fill to be spread evenly
		GUILayout.FlexibleSpace();
		
		// Make the quit button.
		if (GUILayout.Button ("Rage Quit"))
		{

			// if the user selects to quit the game, save
			// the highscores, player name and player settings
			highscoreRecorder.SaveScores();
			// The typed name is kept even when quitting without playing, so it is saved along with
			// the settings.
			playerSettingsRecorder.PlayerName = playerName;
			playerSettingsRecorder.SaveSettings();

			// quit the game at the scene indicated by internal
			// names of the level
			Application.LoadLevel("endScene");
		}
		
		// flexible space, which should fill to be spread evenly
		GUILayout.FlexibleSpace();
			
		// End the vertical column
		GUILayout.EndVertical();
		
		
		// flexible space, which should fill to be spread evenly
		GUILayout.FlexibleSpace();
		
		
		// HIGHSCORES __________________________________________________________________
		// Add a vertical area that takes up whole vertical area in container
		GUILayout.BeginVertical("verticalContainer260");

		// flexible space, which should fill to be spread evenly
		GUILayout.FlexibleSpace();
		
		// Label for highscore board
		GUILayout.Label("High Scores");
		
		// The returned text is not read back, so edits in the box are lost and the board cannot be
		// changed from here.
		GUILayout.TextArea(highScoreString);
		
		// flexible space, which should fill to be spread evenly
		GUILayout.FlexibleSpace();
		
		GUILayout.EndVertical();
		
		// flexible space, which should fill to be spread evenly
		GUILayout.FlexibleSpace();

		// End the horizontal areas
		GUILayout.EndHorizontal();		 

		// End the GUILayout
		GUILayout.EndArea();

	}

}
