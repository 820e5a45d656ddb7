/*
 * Shows an end-screen texture over the whole window and quits the application after showTime
 * seconds. It quits earlier when Escape or the left mouse button is released.
 */
using UnityEngine;

public class EndSceneBehavior : MonoBehaviour {

  public Texture endScreenTexture;
  public float showTime = 3f;
  private float sceneTime;

  private void OnGUI() {
    GUI.depth = 1;
    GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), endScreenTexture);
  }

  private void Start() {
    sceneTime = 0;
  }

  private void Update() {
    sceneTime += Time.deltaTime;
		if ( sceneTime > showTime ) {
      Application.Quit();
    }
    if (Input.GetKeyUp("escape")) {
      Application.Quit();
    }
    if (Input.GetMouseButtonUp(0)) {
      Application.Quit();
    }
	}
}
