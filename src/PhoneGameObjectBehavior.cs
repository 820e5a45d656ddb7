using UnityEngine;

// This script controls the ringing of a phone game object.
// The ringing is turned off/on based on an external trigger.
// The ringing also controls the graphical state around the phone
// so that the player can figure out when the dispatch manager
// is contacting her.
public class PhoneGameObjectBehavior : MonoBehaviour
{
	
	public AudioClip ringTone;
	
	// display the logic and status in the console
	public bool isDebug = false;
	
	// flags for ringing and pickup
	private bool isRinging = false;
	private bool isPickedUp = false;
	

	// the graphical texture to apply to the screen of the phone gameobject
	// when the phone is SUPPOSED to be ringing
	public Texture screenOnTexture;
	
	// the original texture is stored to be applied to the screen of the 
	// phone gameobject when the phone has been picked up or turned off.
	private Texture screenOffTexture;
	
	private float timeSinceRingTextureChange = 0.0f;
	public float timeAfterRingTextureChanges = 0.4f;
	private bool showRingScreenLitTexture = false;


	// private reference to the audiosource that will play the 
	// the sound from the perspective of the phone gameobject
	private AudioSource audioSource;
	
	// private reference to the rigidbody value of the phone
	// we need to know whether the phone is being held or not,
	// to determine if we should keep ringing 
	private Rigidbody rigidbody;
	
	/// <summary>
	/// Becomes true once the phone loses gravity and never turns false in this class.
	/// </summary>
	public bool getPickedUpState()
	{
		return isPickedUp;
	}
	
	// Awake is called when the phone first goes active
	void Awake()
	{
	
		// get a reference to the attached playsource component
		audioSource = (AudioSource) gameObject.GetComponent(typeof(AudioSource));

		// reference the object's rigidbody
		rigidbody = (Rigidbody) gameObject.GetComponent(typeof(Rigidbody));

	}
	
	// Start is called wwhen the script has been loaded
	void Start()
	{
		
		// store the initial screen texture of the phone
		// so we can restore it later when needed
		screenOffTexture = gameObject.renderer.material.mainTexture;

	}

	// Update is called once per frame
	void Update()
	{
		
		/// check the phone state
		/// if the phone has been picked up, and it is set not to use gravity, it means that it is in the player's inventory
		/// here we verify this condition, and if so, flip some flags
		
		if (!isPickedUp && !rigidbody.useGravity)
		{

			// debug
			if (isDebug)
			{
				print ("Phone Gameobject is picked up.");
			}

			isPickedUp = true;

			// cancel if the phone wasn't answered
			isRinging = false;

			// restore the phone's original screen texture
			gameObject.renderer.material.mainTexture = screenOffTexture;
		}
		
		/// check phone graphics
		/// if the phone is supposedly ringing, make it flash the screen
		
		if (isRinging == true)
		{
			// The screen swaps between lit and unlit each time more than the set time has passed,
			// so it blinks at a fixed rate.
			timeSinceRingTextureChange += Time.deltaTime;
			
			if (timeSinceRingTextureChange > timeAfterRingTextureChanges)
			{
				timeSinceRingTextureChange = 0.0f;
				
				if (showRingScreenLitTexture == true)
				{
					gameObject.renderer.material.mainTexture = screenOffTexture;
					showRingScreenLitTexture = false;
				}
				else
				{
					gameObject.renderer.material.mainTexture = screenOnTexture;
					showRingScreenLitTexture = true;
				}
			}
		}

	}
	
	// this method is used to make the phone ring
	public void startRinging()
	{

		// The phone's AudioSource is given the ring tone here; a clip set in the editor is
		// replaced.
		audioSource.clip = ringTone;
			
		// Set the clip to loop as the dispatch manager needs you
		// to pick up the call
		audioSource.loop = true;
	
		// play the clip
		audioSource.Play();
	
		// debug
		if (isDebug)
		{
			print("Phone: RING RING");
		}

		// The flashing in Update begins only from this flag; the sound is started above whether or
		// not the phone is held.
		isRinging = true;

	}
	
	// quiet the phone when the player has picked it up
	// then flip the app state so that we know this state
	// already exists in code. this method is called from
	// the phone callback on pick-up event
	public void stopRinging()
	{
	
		// restore the phone's original screen texture
		gameObject.renderer.material.mainTexture = screenOffTexture;
			
		// keep the audiosource variables intact
		// we just need to remember to stop the source when necessary
		audioSource.Stop();
		
		// The lit flag is not reset, so the next ringing may begin with the screen off.
		isRinging = false;

	}


}
