using UnityEngine;

// This script defines the behavior for a self destroying notification
// prefab.
public class NotificationBehavior : MonoBehaviour 
{
	
	// the GUI skin that is used for the notification
	public GUISkin notificationGUISkin;

	// private variables
	// setup the notification with a short alpha delay
	private float notificationAlphaValue = 1.0f;
	/// <summary>
	/// Alpha starts at 1 and loses 1/2 each second, so the notice is removed after about 2 seconds.
	/// </summary>
	private float notificationDuration = 2.0f;

	// Update is called once per frame
	void Update () 
	{
		if (notificationAlphaValue > 0.0f)
		{
			notificationAlphaValue -= Time.deltaTime/notificationDuration;
		}
		else
		{
			Destroy(gameObject);
		}
	}
	

	/// The method draws the notification.
	void OnGUI () 
	{
	
		int oldDepth = GUI.depth;
		// Lowering the depth draws this notice above the GUI it is shown with.
		GUI.depth = oldDepth-1;
		
		GUI.skin = notificationGUISkin;
		
		GUILayout.BeginArea(new Rect((Screen.width/2-150), (Screen.height/2-75), 300, 150));
			GUILayout.TextArea(" Please enter name first ");
		GUILayout.EndArea();
		
		// The old depth is put back so later GUI code is not drawn with this one's.
		GUI.depth = oldDepth;
	}


	
}
