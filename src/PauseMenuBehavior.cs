using UnityEngine;

// A class that contains logic about the pause menu.
public class PauseMenuBehavior : MonoBehaviour
{
	
	// private boolean
	// it is set true, when the game has been paused
	// and the pause menu is active
	private bool isPauseMenuActive = false;
	
	// private boolean
	// it is set true, when the game time has run out
	private bool isTimeUpMenuActive = false;
	
	// private reference to the main game behavior
	private GameplaySceneController gameplaySceneController;
	
	/// <summary>
	/// Holds the score given when time runs out; hideMenu sets it back to zero.
	/// </summary>
	private int score = 0;


	// private variables
	// for the settings and highscores
	private PlayerSettingsRecorder playerSettingsRecorder;
	private float soundVolumeSliderValue;
	private float mouseSensitivitySliderValue;	
	
	// the global GUI style to use
	public GUISkin menuGUISkin;	
	
	// the global GUI style to use for overlay type messages
	public GUISkin notificationGUISkin;
	
	// images for the in game notifications
	public Texture timesUpTexture;
	
	// a reference to this object's crosshair guidance component
	// we need to fetch it and disable it
	private GUICrosshairBehavior guiCrosshairBehavior;
	

	/// <summary>
	/// Shows the pause menu. This method is called
	/// by the GameplaySceneController, whenever the
	/// player pauses the game.
	/// </summary>
	public void showPauseMenu () 
	{
		isPauseMenuActive = true;
	}
	

	/// <summary>
	/// Shows the time up menu. This method is called
	/// by the GameplaySceneController, whenever the
	/// game time runs out
	/// </summary>
	public void showTimeUpMenu (int score) 
	{
		isTimeUpMenuActive = true;
		this.score = score;
	}


	/// <summary>
	/// Hides the pause menu. This method is called
	/// by the GameplaySceneController, whenever the
	/// player unpauses the game.
	/// </summary>
	public void hideMenu () 
	{	
		// Both flags are cleared so that neither menu is left open after a button is used.
		isPauseMenuActive = false;
		isTimeUpMenuActive = false;
		this.score = 0;
	}


	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake()
	{

		// fetch reference to the HUD's menu hand behavior
		GameObject guiCrosshairBehaviorObject = GameObject.FindGameObjectWithTag("GUIHand");
		// An object with the GUIHand tag must exist in the scene before this Awake runs, or this
		// call fails on null.
		guiCrosshairBehavior = (GUICrosshairBehavior) guiCrosshairBehaviorObject.GetComponent(typeof(GUICrosshairBehavior));

		// We want the gameobject/script live on the whole
		// duration of the game. 
		if (gameplaySceneController == null)
		{
			GameObject gameObject = GameObject.Find("GameplaySceneController");
			gameplaySceneController = (GameplaySceneController) gameObject.GetComponent(typeof(GameplaySceneController));
		}
		
		// We want the gameobject/script live on the whole
		// duration of the game. 
		if (playerSettingsRecorder == null)
		{
			GameObject gameObject = GameObject.Find("PlayerSettingsRecorder");
			playerSettingsRecorder = (PlayerSettingsRecorder) gameObject.GetComponent(typeof(PlayerSettingsRecorder));
		}

		// gather settings slider values
		soundVolumeSliderValue = playerSettingsRecorder.SoundVolume;
		mouseSensitivitySliderValue = playerSettingsRecorder.MouseSensitivity;
		
		// the round starts with the sensitivity stored in the settings
		setMouseLookSensitivity(mouseSensitivitySliderValue);


	}


	/// <summary>
	/// Sets the main camera's MouseLook sensitivity from a 0 to 1 slider value.
	/// </summary>
	private void setMouseLookSensitivity(float sliderValue)
	{
		Camera mainCameraObject = Camera.main;
		// The main camera must carry a MouseLook component, or the setting lines
		// below fail on null.
		MouseLook mouseLookScript = (MouseLook) mainCameraObject.GetComponent("MouseLook");
		
		// Turns the 0 to 1 slider value into 0.05 to 5.05; for example 0.7 gives
		// 3.55.
		mouseLookScript.sensitivityX = sliderValue * 5 + 0.05f;
		mouseLookScript.sensitivityY = sliderValue * 5 + 0.05f;
	}


	/// <summary>
	/// Raises the GUI event.
	/// Handles drawing the menu and capturing component
	/// events from the menu.
	/// </summary>
	void OnGUI()
	{
	
		// Use the global GUI style
		GUI.skin = menuGUISkin;		
		
		// show this guy on top of the rest
		GUI.depth = 2;
		
		// The pause menu is checked first, so if both flags are set only the pause menu is drawn.
		if (isPauseMenuActive == true)
		{
			
			// basic pause notification and resume button
			// draw pause sign
			GUILayout.BeginArea(new Rect(Screen.width-10-300, 10, 300, 400));
				GUILayout.BeginVertical("box");
				
					GUILayout.FlexibleSpace();
					
					// Add a text label
					GUILayout.Label("Game paused", "heading");
					
					GUILayout.FlexibleSpace();
		
					// Add a text label
					GUILayout.Label("Sound volume");
			
					// add slider for sound volume
					float tempSoundVolumeSliderValue = GUILayout.HorizontalSlider(soundVolumeSliderValue, 0.0f, 1.0f);		
					if (tempSoundVolumeSliderValue != soundVolumeSliderValue)
					{
			    		playerSettingsRecorder.SoundVolume = tempSoundVolumeSliderValue;
   						soundVolumeSliderValue = tempSoundVolumeSliderValue;
						
						// set the sound volume directly
						AudioListener.volume = tempSoundVolumeSliderValue;
		
					}
					
					// Add a text label
					GUILayout.Label("Mouse sensitivity");
					
					// add slider for mouse sensitivity
					float tempMouseSensitivitySliderValue = GUILayout.HorizontalSlider(mouseSensitivitySliderValue, 0.0f, 1.0f);		
					if (tempMouseSensitivitySliderValue != mouseSensitivitySliderValue)
					{
				    	playerSettingsRecorder.MouseSensitivity = tempMouseSensitivitySliderValue;
		   				mouseSensitivitySliderValue = tempMouseSensitivitySliderValue;
		   				
		   				setMouseLookSensitivity(tempMouseSensitivitySliderValue);
						
			    	}
					
					// Resume button. If it is pressed, in verbose mode, write to log.
					if (GUILayout.Button("Resume"))
					{
				    	Debug.Log("Clicked Resume");
						
						// hide the menu
						hideMenu();
						
						// continue game
						gameplaySceneController.resumeGame();
					}
					
					
					// Restart button. If it is pressed, in verbose mode, write to log.
					if (GUILayout.Button("Restart"))
					{
				    	Debug.Log("Clicked Restart");
						
						// hide the menu
						hideMenu();
						
						// restart game
						gameplaySceneController.restartGame();
					}
					
					
					
					// Ragequit button. If it is pressed, in verbose mode, write to log.
					if (GUILayout.Button ("Ragequit"))
					{
				    	Debug.Log("Clicked Ragequit");
						
						// hide the menu
						hideMenu();

						// load the menu scene
						Application.LoadLevel("menuScene");
					}
					
					GUILayout.FlexibleSpace();
		
				GUILayout.EndVertical();
			GUILayout.EndArea();
		
		}
		else
		if (isTimeUpMenuActive == true)
		{
		
			// draw time's up sign
		
			int oldDepth = GUI.depth;
			// A depth of 1 draws the time's up image in front of the menu at depth 2.
			GUI.depth = 1;
		
			GUI.skin = notificationGUISkin;
		
			GUILayout.BeginArea(new Rect((Screen.width/2-timesUpTexture.width/2), (Screen.height/2-timesUpTexture.height/2), timesUpTexture.width, timesUpTexture.height));
				GUILayout.Box(timesUpTexture);
			GUILayout.EndArea();
		
			GUI.depth = oldDepth;

			// disable the crosshair image as we dont
			// need it for this menu
			guiCrosshairBehavior.enabled = false;
			
			// draw a small menu with the score and buttons
			GUILayout.BeginArea(new Rect(Screen.width-10-300, 10, 300, 250));
				
				// Use the global GUI style
				GUI.skin = menuGUISkin;
			
				GUILayout.BeginVertical("box");
				
					GUILayout.FlexibleSpace();
				
					GUILayout.Label("   Time's Up! ");
					
					GUILayout.FlexibleSpace();
						
					// Score
					GUILayout.Label("   Score: " + score);
	
					GUILayout.FlexibleSpace();
						
					// Restart button. If it is pressed, in verbose mode, write to log.
					if (GUILayout.Button("Restart"))
					{
				    	Debug.Log("Clicked Restart");
						
						// hide the menu
						hideMenu();
						
						// restart game
						gameplaySceneController.restartGame();
					}
					
					// Ragequit button. If it is pressed, in verbose mode, write to log.
					if (GUILayout.Button("Rage Quit"))
					{
				    	Debug.Log("Clicked Ragequit");
						
						// hide the menu
						hideMenu();

						// The cursor is unlocked only on this path, so the menu scene gets a free
						// cursor.
						Screen.lockCursor = false;
						
						// load the menu scene
						Application.LoadLevel("menuScene");
					}
		
					GUILayout.FlexibleSpace();
		
				GUILayout.EndVertical();
			GUILayout.EndArea();
		}
		
	}

}
