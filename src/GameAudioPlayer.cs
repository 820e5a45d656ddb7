using UnityEngine;

public class GameAudioPlayer : MonoBehaviour {

  public AudioClip[] gameplaySongs;
  public AudioClip[] phoneCalls;

  public float gameplayMusicVolume;
  public float phoneCallVolume;

  private AudioSource audioSource;
  private RageVignetteBehavior rageVignetteBehavior;

  private float phoneCallStartTime;
  private float phoneCallLength;
  private bool isPhoneCallActive;

  private HighScoreRecorder highScoreRecorder;

  private bool isVignetteValueSendActive = true;

  /// <summary>
  /// Starts a phone call clip and records its start time and length, which isPhoneCallEnded and the
  /// rage vignette rely on.
  /// </summary>
  public void BeginPhoneCallPlayback() {
    audioSource.loop = false;
    // skip random selection if only one phone call file was given
    if (phoneCalls.Length <= 1) {
      audioSource.clip = phoneCalls[0];
      phoneCallLength = phoneCalls[0].length;
    }
    else {
      int randomPhoneCallIndex = Random.Range(0, phoneCalls.Length);
      // Picking the previous call again steps to the next index, wrapping to 0, so the same call
      // never plays twice in a row.
      if (randomPhoneCallIndex == highScoreRecorder.LastPhoneCallIndex) {
        randomPhoneCallIndex = randomPhoneCallIndex + 1;
        if (randomPhoneCallIndex >= phoneCalls.Length) {
          randomPhoneCallIndex = 0;
        }
      }
      // Stored on the recorder, which survives level loads, so the no repeat rule holds across
      // restarts.
      highScoreRecorder.LastPhoneCallIndex = randomPhoneCallIndex;
      audioSource.clip = phoneCalls[randomPhoneCallIndex];
      phoneCallLength = phoneCalls[randomPhoneCallIndex].length;
    }
    // base class audio source's volume is too loud by default
    audioSource.volume = phoneCallVolume;
    phoneCallStartTime = Time.time;
    audioSource.Play();
    isPhoneCallActive = true;
  }

  /// <summary>
  /// Turns off vignette updates for good and clears the effect before switching to music.
  /// </summary>
  public void BeginMusicPlayback() {
    if ( isVignetteValueSendActive ) {
      // stop updating vignette amount for rage during gameplay
      isVignetteValueSendActive = false;
      // make screen normal
      rageVignetteBehavior.setRageVignetteValue(0);
    }
    if ( isPhoneCallActive ) {
      isPhoneCallActive = false;
    }
    audioSource.loop = false;
    // skip random selection if only one song was given
    if (gameplaySongs.Length <= 1) {
      audioSource.clip = gameplaySongs[0];
    }
    else {
      audioSource.clip = gameplaySongs[Random.Range(0, gameplaySongs.Length)];
    }
    // base class audio source's volume is too loud by default
    audioSource.volume = gameplayMusicVolume;
    audioSource.Play();
  }

  // returns true once the phone call playback time has elapsed
  public bool isPhoneCallEnded() {
    if (Time.time < phoneCallStartTime + phoneCallLength) {
      return false;    
    }
    return true;
  }

  public void StopPlayback() {
    audioSource.Stop();
  }

  public void PausePlayback() {
    if (audioSource.isPlaying) {
      audioSource.Pause();
    }
  }

  public void ResumePlayback() {
    if (!audioSource.isPlaying) {
      audioSource.Play();
    }
  }

  /// <summary>
  /// References are taken in Awake so BeginPhoneCallPlayback can use the recorder before Start runs
  /// elsewhere.
  /// </summary>
  void Awake() {
    audioSource = (AudioSource) gameObject.GetComponent(typeof(AudioSource));
    GameObject highScoreRecorderObject = GameObject.Find("HighscoreRecorder");
    highScoreRecorder = (HighScoreRecorder) highScoreRecorderObject.GetComponent(typeof(HighScoreRecorder));
  }

  // Use this for initialization
  void Start () {
    GameObject vignetteEffectObj = GameObject.Find("VignetteEffect");
    rageVignetteBehavior = (RageVignetteBehavior) vignetteEffectObj.GetComponent(typeof(RageVignetteBehavior));
  }
	
	// Update is called once per frame
	void Update () {
    // sets the value for a rage vignette effect
    // if active and while a phonecall is being played
    if (isPhoneCallActive && isVignetteValueSendActive) {
      // The vignette share is elapsed time over call length; it stays 0 for the first half, then
      // jumps to 0.5 and climbs to 1 at the call's end.
      float amountForRageVignetteEffect = (Time.time - phoneCallStartTime) / phoneCallLength;
      if (amountForRageVignetteEffect < 0.5f) {
        amountForRageVignetteEffect = 0;
      }
      rageVignetteBehavior.setRageVignetteValue(amountForRageVignetteEffect);
    }
  }
}
