using UnityEngine; 


/// <summary>
/// Location sound player behavior.
/// This script plays a random sound at the location
/// of its gameobject and then destroys the gameobject.
/// </summary>
public class LocationSoundPlayerBehavior : MonoBehaviour 
{
	
	/// private variables
	AudioSource audioSource;
	
	/// a pool of audioclips to choose from
	public AudioClip [] audioClipSelection;
	
	/// Start is called when the object goes
	/// live in the game
	void Start ()
	{
		
		// The audio source is added at run time, so the prefab needs none of its own.
		audioSource = gameObject.AddComponent<AudioSource>();
		audioSource.rolloffMode = AudioRolloffMode.Linear;
		audioSource.volume = 0.5f;
		
		/// select a random sound from our pool of clips
		/// so the sounds won't repeat itself when multiples
		/// of this script is ran within range of multiple ears
		audioSource.clip = audioClipSelection[Random.Range(0, audioClipSelection.Length)];
		
		audioSource.Play();
		
	}

	/// Update is called once per frame
	void Update () 
	{
		// The object is removed on the first frame the clip is not playing, which is also the case
		// when the clip is missing.
		if (audioSource.isPlaying) 
		{
			
			/// if the clip is still playing
			/// dont do anything
			
		}
		else 
		{
			/// if the clip has stopped playing
			/// destroy this gameobject to free memory
			
			Destroy(gameObject);
		}	
		
	}

}
