using UnityEngine;

/// <summary>
/// This script handles the rage vignette graphics of the game.
/// It has logic what decides what will be highest rage vignette
/// value to be rendered and also calculates when the volume of the
/// heartbeat increases.
/// </summary>
public class RageVignetteBehavior : MonoBehaviour {

	public Texture rageVignetteTexture;
	private Color rageVignetteColor;
	private float rageVignetteAlpha;
	private float rageVignetteTarget;
	public float rageVignetteChangeSpeed = 1.0f;
	
	
	private AudioSource heartbeatAudioSource;



	public void setRageVignetteValue(float rageTargetValue)
	{
		this.rageVignetteTarget = rageTargetValue;
	}


	// Use this for initialization
	void Start () 
	{
		// Alpha is 0 at start, so the vignette starts invisible.
		rageVignetteColor = new Color(1.0f, 1.0f, 1.0f, rageVignetteAlpha);
		
		heartbeatAudioSource = (AudioSource) gameObject.GetComponent(typeof(AudioSource));
		// The heartbeat plays from the start at zero volume; only its volume follows the rage
		// later.
		heartbeatAudioSource.volume = 0.0f;
		heartbeatAudioSource.loop = true;
		heartbeatAudioSource.Play();
	}

	
	
	// Update is called once per frame
	void Update () 
	{
		
		// control vignette speed
		if (rageVignetteAlpha < rageVignetteTarget)
		{	
			// Rising divides by 60 and falling by 10, so with a speed of 1 going from 0 to 1 takes
			// 60 seconds and going back takes 10.
			rageVignetteAlpha += Time.deltaTime * (rageVignetteChangeSpeed /60.0f);
			
			// Clamping stops the alpha from passing the target and swinging back and forth.
			if (rageVignetteAlpha > rageVignetteTarget)
			{
				rageVignetteAlpha = rageVignetteTarget;
			}
		}
		else
		if (rageVignetteAlpha > rageVignetteTarget)
		{	
			rageVignetteAlpha -= Time.deltaTime * (rageVignetteChangeSpeed /10.0f);
		
			if (rageVignetteAlpha < rageVignetteTarget)
			{
				rageVignetteAlpha = rageVignetteTarget;
			}
		}
		
		// change sound for making heart beat louder or duller
		heartbeatAudioSource.volume = rageVignetteAlpha;
		
		// control vignette alpha
		rageVignetteColor.a = rageVignetteAlpha;

		// Place the rage vignette gameobject close to the main camera		
		gameObject.transform.position = Camera.main.transform.position;
		// Copying the camera's pose keeps this object, and its heartbeat sound, at the player.
		gameObject.transform.rotation = Camera.main.transform.rotation;		
		
		
	}
	
	/// <summary>
	/// Raises the GUI event.
	/// </summary>
	void OnGUI ()
	{		
		// save old color and depth
		Color oldColor = GUI.color;
		int oldDepth = GUI.depth;
		
		// set vignette color and depth
		GUI.color = rageVignetteColor;
		// A depth of 7 is behind the menus at depth 2, so the vignette never covers them.
		GUI.depth = 7;

		GUI.DrawTexture(new Rect(0.0f, 0.0f, Screen.width, Screen.height), rageVignetteTexture);

		// restore old color and depth
		GUI.color = oldColor;
		GUI.depth = oldDepth;
		
	}
	
}
