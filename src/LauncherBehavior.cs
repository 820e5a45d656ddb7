using UnityEngine;

/// This script handles launching the game after the first
/// frame has been presented. It is used to have a small black
/// screen before the startup where the number of the game
/// build can be presented.
public class LauncherBehavior : MonoBehaviour 
{	

	/// Update is called once per frame
	/// Methods loads the intro scene of the game.
	void Update ()
	{

		// Loading in the first Update lets one frame be drawn before the intro loads.
		Application.LoadLevel("introScene");

	}
}
