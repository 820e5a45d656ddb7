using UnityEngine;

/// <summary>
/// Runs the intro state machine, the timed round, pausing and the time up step for the gameplay
/// scene.
/// </summary>
public class GameplaySceneController : MonoBehaviour {

  public Texture startTexture;
  public bool isDebugOn;

  public GUISkin notificationGUISkin;

  // game starts after and intro phase during wich we display "use mouse to move"
  // in the center of the screen.
  // second phase of intro is a phone call
  private int introState = 0;

  // the timer starts counting when the game starts
  private const float defaultTimeAmount = 30f;

  // random time is generated during when playing this gameplay scene
  private float timeToWaitUntilIntroPhoneCall = 5f;
  // time that has passed since the intro began
  private float timeWaitedForPhoneCall = 0f;

  private bool isIntroLoopActive = true;
  private bool isIntroShown = false;
  private bool isGamePaused = false;
  private bool isTimeUpOperationsDoneAfterGameHasEnded = false;

  // game start actions are starting a music playback and starting a timer countdown
  // this bool is to prevent repeating those actions
  private bool isGameStartOperationsDoneAfterIntroHasEnded = false;

  private int achievedScore = 0;

  private float timeRemaining;

  private ScoreCounter scoreCounter;

  private PauseMenuBehavior pauseMenuBehavior;

  private HighScoreRecorder highscoreRecorder;
  private PlayerSettingsRecorder playerSettingsRecorder;

  private GameAudioPlayer gameAudioPlayer;

  private PhoneGameObjectBehavior phoneGameObjectBehavior;

  /// <summary>
  /// Every object tagged "Curtain" needs an InteractiveCloth, otherwise this throws.
  /// </summary>
  private void setCurtainsClothComponentActivity(bool isClothComponentActive) {
    GameObject[] curtains = GameObject.FindGameObjectsWithTag("Curtain");
    foreach (GameObject curtain in curtains) {
      InteractiveCloth clothComponent = (InteractiveCloth) curtain.GetComponent(typeof(InteractiveCloth));
      clothComponent.enabled = isClothComponentActive;
    }
  }

  // walk throught all game objects with given tag 
  // and set their pickability by camera based raycasting (raypicking)
  // done by giving a pickable layer to object
  // or non pickable layer when pickability is not allowerd
  private void setPhysicsObjectPickability(string objectTag, bool isPickabilityAllowed) {
    // Both layer names must exist in the project, otherwise NameToLayer returns -1.
    int pickablePhysicsObjectsLayerNumber = LayerMask.NameToLayer("PickablePhysicsObjects");
    int disabledPhysicsObjectsLayerNumber = LayerMask.NameToLayer("DisabledPhysicsObjects");
    GameObject[] physicsObjects = GameObject.FindGameObjectsWithTag(objectTag);
    foreach (GameObject physicsObject in physicsObjects) {
      // dont pick particualr objects during the intro phone call
      if (isPickabilityAllowed) {
        physicsObject.layer = pickablePhysicsObjectsLayerNumber;
      }
      else {
        physicsObject.layer = disabledPhysicsObjectsLayerNumber;
      }
      Rigidbody physicsObjectsRigidbody = (Rigidbody) physicsObject.GetComponent(typeof(Rigidbody));
      // Disabled objects turn kinematic so physics no longer moves them while they cannot be
      // picked up.
      physicsObjectsRigidbody.isKinematic = !isPickabilityAllowed;
      CrashEvaluator crashEvaluator = (CrashEvaluator) physicsObject.GetComponent(typeof(CrashEvaluator));
      // Not every tagged object scores, so a missing CrashEvaluator is allowed.
      if (crashEvaluator != null) {
        crashEvaluator.enabled = isPickabilityAllowed;
      }
    }
  }

  // reset all game entities
  // reset is being called every time the level is loaded
  // in the Start method 
  private void Reset() {
    // The timer, time scale, curtains and mouse look all go back to round start values because
    // restart and resume reload this scene.
    scoreCounter.Reset();
    timeRemaining = defaultTimeAmount;
    Time.timeScale = 1;
    setCurtainsClothComponentActivity(true);
    isTimeUpOperationsDoneAfterGameHasEnded = false;
    achievedScore = 0;
    // stop audio playback:
    // because the Start methods are being called when loading the level on pause resume
    // we need to stop playback
    gameAudioPlayer.StopPlayback();
    setMouseLook(true);
  }

  // MouseLook is a script that is supposed to map mouse movements to 
  // camera angles, so when there is a need to disable mouse movement
  // we do so by call setMouseLook with false
  private void setMouseLook(bool mouseLookState) {
    Camera mainCamera = Camera.main;
    // Looked up by the name string, so the camera needs a component called MouseLook.
    MouseLook mainCameraMouseLook = (MouseLook) mainCamera.GetComponent("MouseLook");
    mainCameraMouseLook.enabled = mouseLookState;
  }

  // determine if the gameplay is on or not
  // if it is not then the cursor gets shown
  // if it is then the cursor elements have to be hidden
  private void DetermineAndSetMouseCursorVisibility() {
    // Time scale is the pause signal here: under 0.1 unlocks the cursor for menus, above 0.1 locks
    // it for play.
    if (Screen.lockCursor && Time.timeScale < 0.1) {
      Screen.lockCursor = false;
    }
    if (!Screen.lockCursor && Time.timeScale > 0.1) {
      Screen.lockCursor = true;
    }
  }

  // sets the game to pause, disables mouse look and pauses audio playback
  // enables pause menu
  private void pauseGame() {
    setMouseLook(false);
    isGamePaused = true;
    // Time scale is not set here; the paused branch of Update sets it to 0 each frame.
    pauseMenuBehavior.showPauseMenu();
    gameAudioPlayer.PausePlayback();
  }

  // sets the game to continue playback after pause state, reenables mouse look
  // and continues timer playback activity
  public void resumeGame() {
    setMouseLook(true);
    isGamePaused = false;
    // Both pause and time up stop time and curtains, so both are undone here.
    Time.timeScale = 1;
    setCurtainsClothComponentActivity(true);
    gameAudioPlayer.ResumePlayback();
  }

  public void restartGame() {
    // Restarting reloads the whole scene; the high score recorder survives the reload through
    // DontDestroyOnLoad.
    Application.LoadLevel("gameplayScene" );
  }
  
  private void BeginPhoneCallSequance() {
    gameAudioPlayer.BeginPhoneCallPlayback();
  }
  
  private void BeginGame() {
    // just in case the game is started by throwing a phone
    // not by hitting the minimum time to wait for a phone call to happen
    phoneGameObjectBehavior.stopRinging();
	gameAudioPlayer.BeginMusicPlayback();
  }
  
  private void doTimeUpOperations() {
    // Scores are saved and systems frozen only once, while the time up menu is asked for on every
    // frame that follows.
    if (!isTimeUpOperationsDoneAfterGameHasEnded) {
      isTimeUpOperationsDoneAfterGameHasEnded = true;
      // prevent further pickups
      setPhysicsObjectPickability("PhysicsObject", false);
      setCurtainsClothComponentActivity(false);
      Time.timeScale = 0;
      // call to a highscore controller to save achieved score
      achievedScore = scoreCounter.GetScore();
       // store highscore with player name recorded at the main menu state
      highscoreRecorder.AddNewScore(new Score(achievedScore, playerSettingsRecorder.PlayerName));
      setMouseLook(false);
    }
    pauseMenuBehavior.showTimeUpMenu(achievedScore);
  }

  /// <summary>
  /// Each lookup is guarded, so calling this again only fills missing references; every object it
  /// finds must exist or the cast throws.
  /// </summary>
  private void FetchReferencesToRequiredGameObjectScripts() {
    if (scoreCounter == null) {
      GameObject scoreCounterObject = GameObject.Find("ScoreCounter");
      scoreCounter = (ScoreCounter) scoreCounterObject.GetComponent(typeof(ScoreCounter));
    }
    if (pauseMenuBehavior == null) {
      GameObject pauseMenuObject = GameObject.Find("PauseMenu");
      pauseMenuBehavior = (PauseMenuBehavior) pauseMenuObject.GetComponent(typeof(PauseMenuBehavior));
    }
    if (highscoreRecorder == null) {
      GameObject highscoreRecorderObject = GameObject.Find("HighscoreRecorder");
      highscoreRecorder = (HighScoreRecorder) highscoreRecorderObject.GetComponent(typeof(HighScoreRecorder));
    }
    if (playerSettingsRecorder == null) {
      GameObject playerSettingsRecorderObject = GameObject.Find("PlayerSettingsRecorder");
      playerSettingsRecorder = (PlayerSettingsRecorder) playerSettingsRecorderObject.GetComponent(typeof(PlayerSettingsRecorder));
    }
    if (gameAudioPlayer == null) {
      GameObject mainCameraObject = GameObject.FindWithTag("MainCamera");
      gameAudioPlayer = (GameAudioPlayer) mainCameraObject.GetComponent(typeof(GameAudioPlayer));
    }
    if (phoneGameObjectBehavior == null) {
      GameObject phoneObject = GameObject.FindWithTag("PhoneGameObject");
      phoneGameObjectBehavior = (PhoneGameObjectBehavior) phoneObject.GetComponent(typeof(PhoneGameObjectBehavior));
    }
  }

  void Start () {
    FetchReferencesToRequiredGameObjectScripts();
    // reset game
    Reset();
    // phone call during gameplay will start sometime between 5 and 10 seconds
    timeToWaitUntilIntroPhoneCall = Random.Range(5f, 10f);
	}
	
	// Update is called once per frame
	void Update () {
    // mimic state machine
    if (!isIntroShown) {
      isIntroLoopActive = true;
    }
    else {
      isIntroLoopActive = false;
    }

    if (isIntroLoopActive) {
      switch (introState) {
      // state -1 before game starts. It can have several substates. The first one is displaying
      // information about what player should be doing. Then there will be phone calling. After the 
      // phone call the player should be allowed to throw and catch this phone call
      // it can be substituted for the later occuring phone calls.
      // second stage involve marking rotating phone and waiting for user to pick it up by clocking on it
      // third stage begins after the picking action and plays a phone call play back
      // if player does not pick up the ringing phone call then it will cancel itself
      // after playback the phone call, the game starts
      case 0: // initial state disable activities and showing information about what player should do
        if (isDebugOn) {
          print("Intro state 0");
        }
        // disable phone/tool throwing
        Camera.main.SendMessage("disableThrowing");
        Camera.main.SendMessage("disableCatching");
        setPhysicsObjectPickability("PhysicsObject", false);
        setPhysicsObjectPickability("PhoneGameObject", false);
        introState ++;
      break;
      case 1: // wait a few moments before sending phone call
        if (isDebugOn) {
          print("Intro state 1. Wait time: " + timeWaitedForPhoneCall + " out of " + timeToWaitUntilIntroPhoneCall);
        }
        // deltaTime adds up while timeScale is 1 from Reset, so the wait runs in real game time.
        timeWaitedForPhoneCall += Time.deltaTime;
        if (timeWaitedForPhoneCall > timeToWaitUntilIntroPhoneCall) {
          introState ++;
        }
      break;
      case 2: // notification sign with instructions about being able to pick up a phone call
        if (isDebugOn) {
          print("Intro state 2");
        }
        // Phone call should start automatically now
        phoneGameObjectBehavior.startRinging();
        // Only the phone is made pickable, so it is the single thing the player can grab.
        setPhysicsObjectPickability("PhoneGameObject", true);
        Camera.main.SendMessage("enableCatching");
        introState ++;
      break;
      case 3: // waiting for player to pick up a phone call
        if (isDebugOn) {
          print("Intro state 3");
        }
        // The intro halts here until the player picks up the phone; this state never times out.
        if (phoneGameObjectBehavior.getPickedUpState()) {
          phoneGameObjectBehavior.stopRinging();
          // start sound playback script
          gameAudioPlayer.BeginPhoneCallPlayback();
          // The phone is locked again during the call so it cannot start the game early.
          setPhysicsObjectPickability("PhoneGameObject", false);
          introState ++;
        }
      break;
      case 4: // here is when the phone call is being played back, start playback for everything
        if (isDebugOn) {
          print("Intro state 4");
        }
        if (gameAudioPlayer.isPhoneCallEnded()) {
          introState ++;
        }
      break;
      case 5: // end of intro phase, begin game
        // enable world physics
        setPhysicsObjectPickability("PhysicsObject", true);
        setPhysicsObjectPickability("PhoneGameObject", true);
        // enable phone/tool throwing
        Camera.main.SendMessage("enableThrowing");
        Camera.main.SendMessage("enableCatching");
        // Setting this ends the intro loop from the next frame and lets the timed round begin.
        isIntroShown = true;
        introState ++;
      break;
      }
      // if it is decided to skip the intro stage
      // jump to the last stage immediately
      if (Input.GetKeyUp("escape")) {
        if (isDebugOn) {
          print("Skipping intro");
        }
        // Escape jumps straight to state 5; a call already playing keeps playing until
        // BeginMusicPlayback replaces the clip.
        introState = 5;
      }
    }
    // if game is paused, continue game or go to the main menu
    else if (isGamePaused) {
      if (isDebugOn) {
        Debug.Log("game paused loop is running");
      }
      setCurtainsClothComponentActivity(false);
      // stop timescale, we may have loaded GameplaySceneController again, which will
      // start with timeScale 1 so we need to stop everything
      Time.timeScale = 0;
      // Pause can be exited by means of esc
      if (Input.GetKeyUp("escape")) {
        pauseMenuBehavior.hideMenu();
        resumeGame();
      }
    }
    // if game is being played
    else if (timeRemaining > 0) {
      // set pause activity
      if (Input.GetKeyUp("escape")) {
        pauseGame();
      }
      if (isDebugOn) {
        Debug.Log("gameplay loop is running");
      }
      // Music starts once, on the first gameplay frame after the intro.
      if (!isGameStartOperationsDoneAfterIntroHasEnded) {
        isGameStartOperationsDoneAfterIntroHasEnded = true;
        BeginGame();
      }
      // deltaTime follows timeScale, so the countdown stops while paused.
      timeRemaining -= Time.deltaTime;
      // update time left
      scoreCounter.updateTimeLeft(timeRemaining);
    }
    // if time is up 
    else {
      // Reached once the timer hits zero or below; from then on this branch runs every frame.
      doTimeUpOperations();
    }
    DetermineAndSetMouseCursorVisibility();
  }

  // shows the start texture during the first seconds of gameplay
  // and an intro notice while the intro is running
  void OnGUI() {
    // With the 30 second round, the start texture shows for roughly the first two unpaused
    // seconds.
    if (timeRemaining > 28 && 
      !isIntroLoopActive && 
      !isGamePaused 
      ) {
      GUI.skin = notificationGUISkin;
      GUILayout.BeginArea( new Rect((Screen.width / 2) - (startTexture.width / 2) ,
                                    (Screen.height / 2) - (startTexture.height / 2) ,
                                    startTexture.width, startTexture.height) );
      GUILayout.Box(startTexture);
      GUILayout.EndArea();
    }

    // The skip hint shows only while the intro loop is running.
    if (isIntroLoopActive) {
        GUI.skin = notificationGUISkin;
        GUILayout.BeginArea( new Rect((Screen.width / 2) - 200, Screen.height - 50,
                                      400, 50) );
        GUILayout.TextArea("Intro sequence (press ESC to skip)");
        GUILayout.EndArea();
    }
  }
}
