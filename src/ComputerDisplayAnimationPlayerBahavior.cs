/*
 * Loops the textures in frames on the renderer's second material, showing frame floor((time × fps)
 * mod frame count) each frame.
 */
using UnityEngine;

public class ComputerDisplayAnimationPlayerBahavior : MonoBehaviour {
  public Texture[] frames;
  public int fps;

  private void Update() {
    float index = Time.time * fps;
    // Example: fps 10, three frames, time 1.25 gives 12.5 mod 3 = 0.5, which selects frame 0.
    index = index % frames.Length;
    renderer.materials[1].mainTexture = frames[ (int) index ];
  }

}
