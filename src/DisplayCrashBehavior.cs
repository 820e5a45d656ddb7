/*
 * Turns the display black once, either when it takes a collision faster than displayBreakTreshold
 * or when breakScreen is called. isBroken keeps the texture swap from repeating.
 */
using UnityEngine;

public class DisplayCrashBehavior : MonoBehaviour {

  public Texture blackScreenTexture;
  public int displayBreakTreshold;
  private bool isBroken;

  private void OnCollisionEnter(Collision collision) {
    float collisionMagnitude = collision.relativeVelocity.magnitude;
    if (!isBroken && collisionMagnitude > displayBreakTreshold) {
      gameObject.renderer.material.mainTexture = blackScreenTexture; 
      isBroken = true;
    }
  }

  public void breakScreen() {
    if (!isBroken) {
      gameObject.renderer.material.mainTexture = blackScreenTexture;
      isBroken = true;
    }
  }
}
