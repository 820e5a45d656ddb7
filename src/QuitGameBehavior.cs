using UnityEngine;

/// This script returns the player to the menu scene
/// when the escape key is pressed.
public class QuitGameBehavior : MonoBehaviour 
{	

	/// Update is called once per frame
	/// Methods checks for keypresses and loads
	/// the menu scene if esc is pressed.
	void Update () 
	{
	
		// GetKey is true on every frame the key is held, so the load may be asked for on more than
		// one frame.
		if( Input.GetKey( KeyCode.Escape))
		{
			Application.LoadLevel("menuScene");
		}
	
	}
	
}
