/*
 * Shatters a glass pane on a hard hit. A collision faster than glassBreakingTreshold adds
 * glassBreakScoreAmount to the shared ScoreCounter and spawns a camera-facing score effect and a
 * sound-player object. It then puts the broken prefab at the same position and rotation and
 * destroys the intact pane.
 */
using UnityEngine;

public class GlassBehavior : MonoBehaviour {

  public GameObject brokenGlassPrefab;

  public int glassBreakScoreAmount;

  public GameObject scoreEffectPrefab;

  private ScoreCounter scoreCounter;

  public GameObject glassBreakSoundPlayerPrefab;

  public bool isDebug;

  // minimum speed required for the glass to break
  private float glassBreakingTreshold = 10f;

  void Awake() {
    GameObject scoreCounterObject = GameObject.Find("ScoreCounter");
    scoreCounter = (ScoreCounter) scoreCounterObject.GetComponent(typeof(ScoreCounter));
  }

  private void OnCollisionEnter(Collision collision) {
    float collisionMagnitude = collision.relativeVelocity.magnitude;
    if (glassBreakingTreshold < collisionMagnitude) {
      if (isDebug) {
        Debug.Log("window collision: " + collisionMagnitude);
      }
      scoreCounter.AddScore(glassBreakScoreAmount);
      GameObject scoreEffect = Instantiate(scoreEffectPrefab, transform.position, Camera.main.transform.rotation) as GameObject;
      // SetUp is sent by name, so the effect prefab needs a component with a SetUp method that
      // accepts the score.
      scoreEffect.SendMessage("SetUp", glassBreakScoreAmount);
      Instantiate(glassBreakSoundPlayerPrefab, transform.position, transform.rotation);
      // replace original glass windows with broken ones
      Instantiate(brokenGlassPrefab, transform.position, transform.rotation);
      Destroy(gameObject);
    }
  }		
}
