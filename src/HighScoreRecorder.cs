/*
 * Keeps a list of top scores in an XML file next to the game data, and the object survives scene
 * loads. Awake sets the file path and loads the list once. AddNewScore replaces the entry that
 * sorts last when the new score beats it, and only SaveScores writes the list back to disk.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;

public class HighScoreRecorder : MonoBehaviour {

  private ScoreContainer scoreContainer = null;

  private List<Score> scores;

  private string scoreFilePath;

  /// <summary>
  /// Starts at -1, so no real array index equals it before the first phone call is chosen.
  /// </summary>
  private int lastPhoneCallIndex = -1;

  public int LastPhoneCallIndex {
    get { return lastPhoneCallIndex; }
    set { lastPhoneCallIndex = value; }
  }

  public int maxScoreAmount = 10;

  public bool isDebug;

  public void SaveScores(string scoreFilePath) {
    System.Xml.Serialization.XmlSerializer serializer =
      new System.Xml.Serialization.XmlSerializer(typeof(ScoreContainer));
    // FileMode.Create overwrites any existing file, so each save replaces the whole table.
    using (System.IO.FileStream stream =
      new System.IO.FileStream(scoreFilePath, System.IO.FileMode.Create)) {
        serializer.Serialize(stream, scoreContainer);
    }
  }

  public ScoreContainer LoadScores(string scoreFilePath) {
    System.Xml.Serialization.XmlSerializer serializer =
      new System.Xml.Serialization.XmlSerializer(typeof(ScoreContainer));
    System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings();
    readerSettings.XmlResolver = null;
    ScoreContainer newscores = null;
    using (System.IO.FileStream stream =
      new System.IO.FileStream(scoreFilePath, System.IO.FileMode.Open)) {
        using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(stream, readerSettings)) {
          newscores = serializer.Deserialize(reader) as ScoreContainer;
        }
    }
    return newscores;
  }

  private void PrintScores() {
    if (scores.Count <= 0) {
      Debug.Log("Scores list is empty");
      return;
    }
    Debug.Log("Score entry count: " + scores.Count);
    foreach (Score score in scores) {
      Debug.Log("Score entry. Name:" + score.PlayerName + " Score:" + score.ScoreAmount);
    }
  }

  private void FillAndTrimScores() {
    // Each pass either adds one (0, "empty") entry or drops the entry that sorts last. For
    // example, 7 loaded entries with the default 10 gain three empty rows.
    while (scores.Count != maxScoreAmount) {
      scores.Sort();
      if (scores.Count < maxScoreAmount) {
        scores.Add(new Score(0, "empty"));
      }
      if (scores.Count > maxScoreAmount) {
        scores.Sort();
        scores.RemoveAt(scores.Count - 1);
      }
    }
  }

  private void RetrieveScores() {
    // Only the first call loads. Later calls keep the in-memory list, including additions that
    // have not been saved.
    if (scoreContainer != null) {
      return;
    }
    if (System.IO.File.Exists(scoreFilePath)) {
      scoreContainer = LoadScores(scoreFilePath);
    }
    else {
      // before the first save there is no file: start from an empty table, which SaveScores writes
      scoreContainer = new ScoreContainer();
      scoreContainer.scores = new List<Score>();
    }
    // scores refers to the container's own list, so any changes to it are what gets serialized.
    scores = scoreContainer.scores;
    FillAndTrimScores();
  }

  public string GetScoresAsStringForGUIBoard() {
    RetrieveScores();
    StringBuilder scoresStringBuilder = new StringBuilder();
    int scoreListNumberingCounter = 1;
    foreach (Score score in scores) {
      scoresStringBuilder.Append(
        scoreListNumberingCounter++ + ". " +
        score.PlayerName + " " +
        score.ScoreAmount + "\n" );
    }
    return scoresStringBuilder.ToString();
  }

  public void SaveScores() {
    scoreContainer.scores = scores;
    SaveScores(scoreFilePath);
  }

  public void AddNewScore(Score newScore) {
    // no one invoked RetrieveScores, do it now
    if (scores == null) {
      RetrieveScores();
    }
    scores.Sort();
    // Only the entry that Sort places last is compared. A score that does not beat it is dropped,
    // and the count stays unchanged.
    int lastScoreInList = scores[scores.Count - 1].ScoreAmount;
    if (lastScoreInList < newScore.ScoreAmount ) {
      scores.RemoveAt(scores.Count - 1);
      scores.Add(newScore);
      scores.Sort();
    }
  }
	
  void Awake () {
    // Keeping this object across scene loads lets the scores and the phone call index persist.
    DontDestroyOnLoad(gameObject);
    scoreFilePath = Application.dataPath + '/' + "score.xml";
    if (isDebug) {
      Debug.Log("score file path" + scoreFilePath);
    }
    // load the score container hosting the score list from the xml file
    RetrieveScores();
    if (isDebug) {
      PrintScores();
    }
  }
}
