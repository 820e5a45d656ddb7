using UnityEngine;

// This script evaluates an object's crash and scores and audio
public class CrashEvaluator : MonoBehaviour {

  //strength of collision needed to start playing crash sound
  public float smallCrashTreshold;

  //strength of collision needed to start playing medium crash sound
  public float mediumCrashTreshold;

  //strength of collision needed to start playing big crash sound
  public float bigCrashTreshold;

  // sound to play on collision magnitude smaller than the mediumCrashTreshold
  // but still above smallCrashTreshold
  public AudioClip smallCrash;

  // sound to play on collision magnitude above the mediumCrashTreshold
  // but still below bigCrashTreshold
  public AudioClip mediumCrash;

  // sound to play on collision magnitude above the bigCrashTreshold
  public AudioClip bigCrash;

  public float crashScoringTreshold;

  // this number multiplies the collision score
  public int objectSignificance;

  public GameObject scoreEffectPrefab;

  public bool isDebugOn;

  private AudioSource audioSource;

  private ScoreCounter scoreCounter;

  void Awake() {
    audioSource = gameObject.AddComponent<AudioSource>();
    audioSource.rolloffMode = AudioRolloffMode.Linear;
    audioSource.volume = 0.6f;
    GameObject scoreCounterObject = GameObject.Find("ScoreCounter");
    scoreCounter = (ScoreCounter) scoreCounterObject.GetComponent(typeof(ScoreCounter));
  }

  // score points are equal to the magnitude of the collision squared
  private int EvaluateCollisionScore(float collisionMagnitude) {
    // Score grows with the square of impact speed: magnitude 7.5 gives 56.25, cut to 56; magnitude
    // 7 gives 49, raised to 50.
    int colliderScore = (int) (collisionMagnitude * collisionMagnitude);
    // Odd results are bumped up by one, so every collision score is even.
    if (colliderScore % 2 != 0) {
      colliderScore++;
    }
    return colliderScore;
  }

  private void PlayCollisionSound(float collisionMagnitude) {
    // A sound already playing is left to finish, so rapid hits do not restart or stack clips.
    if (audioSource.isPlaying) {
      return;
    }
    AudioClip myCrash = null;
    // The big clip is checked first; below smallCrashTreshold no branch matches, the clip becomes
    // null and Play produces no sound.
    if (collisionMagnitude >= bigCrashTreshold) {
      myCrash = bigCrash;
    }
    else if (collisionMagnitude >= smallCrashTreshold && collisionMagnitude < mediumCrashTreshold) {
      myCrash = smallCrash;
    }
    else if (collisionMagnitude >= mediumCrashTreshold && collisionMagnitude < bigCrashTreshold) {
      myCrash = mediumCrash;
    }
    audioSource.clip = myCrash;
    audioSource.Play();
  }

  private void OnCollisionEnter(Collision collision) {
    float collisionMagnitude = collision.relativeVelocity.magnitude;
    if (isDebugOn) {
      Debug.Log("collision magnitude " + collisionMagnitude);
    }
    PlayCollisionSound(collisionMagnitude);
    // Scoring uses its own threshold, apart from the sound thresholds, so a hit can sound without
    // scoring.
    if (crashScoringTreshold < collisionMagnitude) {
      // objectSignificance scales the score; a value of 0 turns the object's hits into zero
      // points.
      int scoreResult = EvaluateCollisionScore(collisionMagnitude) * objectSignificance;
      scoreCounter.AddScore(scoreResult);
      // The score popup faces the same way as the main camera so it reads straight to the player.
      GameObject scoreEffect = Instantiate(scoreEffectPrefab, transform.position, Camera.main.transform.rotation) as GameObject;
      if (isDebugOn) {
        Debug.Log("scoretext instantiated");
      }
      scoreEffect.SendMessage("SetUp", scoreResult);
    }
  }
}
