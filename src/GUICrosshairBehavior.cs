/*
 * Draws a hand crosshair in the center of the screen and switches between a free and an occupied
 * texture through SetHandFree and SetHandOccupied.
 */
using UnityEngine;

public class GUICrosshairBehavior : MonoBehaviour {

  public Texture freeHandTexture;
  public Texture occupiedHandTexture;

  private Rect crosshairGUIrect;

  private Texture activeHandTexture;

  private void Awake() {
    activeHandTexture = freeHandTexture;
    // The rectangle is sized from the free texture once in Awake, so the occupied texture is
    // stretched into those same dimensions.
    crosshairGUIrect = new Rect((Screen.width - activeHandTexture.width) / 2,
                                (Screen.height - activeHandTexture.height) / 2,
                                activeHandTexture.width,
                                activeHandTexture.height);
  }

  private void SetHandFree() {
    activeHandTexture = freeHandTexture;
  }

  private void SetHandOccupied() {
    activeHandTexture = occupiedHandTexture;
  }

  private void OnGUI() {
    GUI.DrawTexture(crosshairGUIrect, activeHandTexture);
  }
}
