/*
 * Blackens the computer's display when the computer itself is hit hard. Start finds the object
 * named ComputerDisplay once, and each collision faster than crashDisplayBlackeningTreshold calls
 * that display's breakScreen.
 */
using UnityEngine;

public class ComputerCrashBehavior : MonoBehaviour {

  public int crashDisplayBlackeningTreshold;

  private bool hasDisplayGoneBlack;

  private DisplayCrashBehavior displayCrashBehavior;

	// Use this for initialization
	void Start () {
    GameObject computerDisplay = GameObject.Find("ComputerDisplay");
    displayCrashBehavior = (DisplayCrashBehavior) computerDisplay.GetComponent(typeof(DisplayCrashBehavior));
	}
		
  private void OnCollisionEnter(Collision collision) {
    float collisionMagnitude = collision.relativeVelocity.magnitude;
    if (!hasDisplayGoneBlack && collisionMagnitude > crashDisplayBlackeningTreshold) {
      displayCrashBehavior.breakScreen();
    }
  }
}
