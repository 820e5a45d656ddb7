using UnityEngine;

// This script defines the behavior for the intro sequence behavior.
// It has no real gameplay content - but is used to give the
// players brief information on what the game is about.
// This could be developed even further.
public class IntroSequenceBehavior : MonoBehaviour
{

	public Texture logoImage;
	public Texture metalworksImage;
	public Texture metalworksAndMapImage;
	public Texture workersImage;
	public Texture ceoImage;
	public Texture contactImage;
	
	public Texture textLorrolioMetalliTyoTarpeet;
	public Texture textTehaanAsiakkaanHalujenMukaan;
	public Texture textAsiantuntevatUkotTekee;
	public Texture textRoopeSorvi;
	public Texture textSoitaRoopelle;
	
	public Texture emptyDummyImage;

	public Texture startSplashDrarorel;
	public Texture startSplashGameTitle;

	public AudioClip introAudio;

	public int introAudioSampleRate = 44100;
	
	// private variables
	private AudioSource audioSource;

	private float introTime;
	private float introStartTime;

	private Texture activeImage;
	private Texture activeTextImage;

	// reference to the component that keeps track
	// of player settings
	private PlayerSettingsRecorder playerSettingsRecorder;

	// Use this for initialization
	void Start()
	{
		// set the volume for multimedia
		AudioListener.volume = playerSettingsRecorder.SoundVolume;

		// get a reference to the attached playsource component
		audioSource = (AudioSource) gameObject.GetComponent(typeof(AudioSource));

		// The intro clip is played again in Update whenever it stops, so it repeats until the
		// scene ends.
		audioSource.clip = introAudio;
		
		activeTextImage = null;
		activeImage = emptyDummyImage;
		
		// The timeline in Update is measured from this moment, not from when the game launched.
		introStartTime = Time.time;
		introTime = 0.0f;
		
		// play the clip
		audioSource.Play();
	}

	/// <summary>
	/// Draws the active background image
	/// on the whole screen
	/// </summary>
	void drawActiveImageToBackground()
	{
		GUI.depth = 3;
		GUI.DrawTexture(new Rect(0.0f, 0.0f, Screen.width, Screen.height), activeImage);
	}
	
	/// <summary>
	/// Draws the text image on screen.
	/// </summary>
	void drawActiveTextImage()
	{
		GUI.depth = 2;
		
		// Both offsets swing by a quarter of the screen on the same sine, so the text drifts along
		// a diagonal and its centre stays within the middle half of the screen.
		float textImagePosX = Screen.width/2f-activeTextImage.width/2f + (Screen.width/4f) * Mathf.Sin(introTime);
		float textImagePosY = Screen.height/2f-activeTextImage.height/2f + (Screen.height/4f) * Mathf.Sin(introTime);
		
		// The size changes at half the speed of the drift: at 0 seconds it is a third of the
		// screen, and at about 3.14 seconds it reaches a third plus a quarter.
		float textImageSizeX = Screen.width/3f + (Screen.width/4f) * Mathf.Abs(Mathf.Sin(introTime/2));
		float textImageSizeY = Screen.height/3f + (Screen.height/4f) * Mathf.Abs(Mathf.Sin(introTime/2));
		
		GUI.DrawTexture(new Rect(textImagePosX, textImagePosY, textImageSizeX, textImageSizeY), activeTextImage);
		
	}
	
	/// <summary>
	/// Ends the scene.
	/// </summary>
	void EndScene()
	{
		activeImage = emptyDummyImage;
		
		// load menu level
		audioSource.Stop();
		// The scene name must match a scene in the build settings.
		Application.LoadLevel("menuScene");
		
	}

	void Awake()
	{
		// The object found by name must exist in this scene or have been carried over from an
		// earlier one, or the GetComponent call fails on null.
		if (playerSettingsRecorder == null)
		{
			GameObject gameObject = GameObject.Find("PlayerSettingsRecorder");
			playerSettingsRecorder = (PlayerSettingsRecorder) gameObject.GetComponent(typeof(PlayerSettingsRecorder));
		}
	}

	// Update is called once per frame
	void Update()
	{

		// Restarting the clip whenever it stops makes the narration repeat until the timeline ends
		// the scene.
		if (!audioSource.isPlaying)
		{
			audioSource.Play();
		}

		introTime = Time.time - introStartTime;

		// pressing menu key will end the scene
		if (Input.GetKeyUp("escape"))
		{
			EndScene();
		}

		// Each slot covers times above its lower bound up to and including its upper bound, so a
		// frame time of exactly 3.5 still shows the first splash.
		if (introTime <= 0.9)
		{
			activeImage = emptyDummyImage;
		}
		else
		if (0.9 < introTime && introTime <= 3.5)
		{
			activeImage = startSplashDrarorel;
		}
		else
		if (3.5 < introTime && introTime <= 6.0)
		{
			activeImage = startSplashGameTitle;
		}
		else
		if (6.0 < introTime && introTime <= 6.6)
		{
			// The text image is not cleared here, so anything shown before stays on screen; the
			// first text only appears at 9.9 seconds.
			activeImage = emptyDummyImage;
		}
		else
		if (6.6 < introTime && introTime <= 9.9)
		{
			activeImage = logoImage;
		}
		else
		if (9.9 < introTime && introTime <= 18.9)
		{
			activeImage = metalworksImage;
			activeTextImage = textLorrolioMetalliTyoTarpeet;
		}
		else
		if (18.9 < introTime && introTime <= 25.3)
		{
			activeImage = metalworksAndMapImage;
			activeTextImage = textTehaanAsiakkaanHalujenMukaan;
		}
		else
		if (25.3 < introTime && introTime <= 31.7)
		{
			activeImage = workersImage;
			activeTextImage = textAsiantuntevatUkotTekee;
		}
		else
		if (31.7 < introTime && introTime <= 36.4)
		{
			activeImage = ceoImage;
			activeTextImage = textRoopeSorvi;
		}
		else
		if (36.4 < introTime && introTime <= 41.0)
		{
			// The text is cleared so only the contact image shows until 41 seconds.
			activeImage = contactImage;
			activeTextImage = null;
		}
		else
		if (41.0 < introTime && introTime <= 48.8)
		{
			activeImage = contactImage;
			activeTextImage = textSoitaRoopelle;
		}
		else
		{
			// if our intro is over, change the scene
			EndScene();
		}
		
	}
	
	/// <summary>
	/// Raises the GUI event.
	/// Draws the background to the screen.
	/// </summary>
	void OnGUI()
	{
		if (activeImage != null)
		{
			drawActiveImageToBackground();
		}
		
		if (activeTextImage != null)
		{
			drawActiveTextImage();
		}
		
	}
	
}
