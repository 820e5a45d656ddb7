using UnityEngine;

/// <summary>
/// This script displays timed subtitles on the bottom of the screen.
/// It is useful in situations such as when you are making a video
/// game cinematic or when you are using a video game's story to
/// instruct the player how to play.
/// 
/// To use this script, first attach it to a GameObject.
/// Then, you must enter the subtitle text, the amount of seconds
/// it takes for the subtitle text to appear and the amount of seconds
/// the subtitle displays.
/// </summary>
public class SubtitlerBehavior : MonoBehaviour {

	private float accumulatedTime;
	public string[] subtitleTexts; //used to store texts
	public float[] subtitleTimings; //used to store delays for each text
	public float[] subtitleDurations; //used to store durations
	public GUISkin subtitleSkin; //insert subtitle skin in inspector
	
	private string activeSubtitleText; //will be used to decide which text to display at any given time
	
	void Start() {
		activeSubtitleText = null;
		accumulatedTime = 0;
	}
	
	void Update() {
		accumulatedTime += Time.deltaTime;
		// The three arrays are read by the same index, so subtitleTimings and subtitleDurations
		// must be at least as long as subtitleTexts.
		for (var i=0;i<subtitleTexts.Length;i++) {
			//if it's time to display i'th subtitle
			if (accumulatedTime > subtitleTimings[i]) {
				//if time for i'th subtitle isn't over yet
				if (accumulatedTime < subtitleTimings[i]+subtitleDurations[i]) {
					activeSubtitleText = subtitleTexts[i];
					// Stopping at the first active line means the earliest listed one wins when
					// two overlap; a later line's null reset cannot hide it.
					break;
				} else { //otherwise, hide subtitle to not obscure the view
					activeSubtitleText = null;
				}
			} else { //otherwise, hide subtitle to not obscure the view (this line might be redundant)
				activeSubtitleText = null;
			}
		}
	}
	
	//Main GUI function defining the visuals for the subtitle
	void OnGUI() {
		GUI.depth = 1;
		GUI.skin = subtitleSkin;
		// An 800 by 80 box centred horizontally, its top 120 pixels above the bottom edge; at 1920
		// wide it spans x 560 to 1360.
		GUILayout.BeginArea(new Rect(Screen.width/2-400, Screen.height-120, 800, 80));
			if (activeSubtitleText != null) {
				GUILayout.TextArea(activeSubtitleText);
			}
		GUILayout.EndArea();
	}
	
}
