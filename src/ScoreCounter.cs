/*
 * Holds the real score and a seconds-left value, and draws both in the top-left corner on each GUI
 * pass; Update moves the shown score toward the real one, so large gains count up over several
 * frames.
 */
using UnityEngine;
public class ScoreCounter : MonoBehaviour {

    int score;
    int displayedScore;
    public GUISkin counterGUISkin;
    private int secondsRemaining = 30;

    public void Reset()
    {
        score = displayedScore = 0;
        secondsRemaining = 30;
    }

    public int GetScore()
    {
        return score;
    }

    public void updateTimeLeft(float timeInSeconds)
    {
        if (timeInSeconds <= 0)
        {
            secondsRemaining = 0;
        }
        else
        {
            // The cast drops the fraction, so 9.7 seconds shows as 9.
            secondsRemaining = (int)timeInSeconds;
        }
    }

    public void AddScore( int scoreAmount) {
        score += scoreAmount;
    }

    private void growDisplayedScoreValue()
    {
        if (displayedScore < score)
        {
            int scoreDifference = score - displayedScore;
            // Gaps under 100 snap at once; larger gaps close by half each frame, e.g. 500 behind
            // goes +250, +125, +62, then snaps.
            if (scoreDifference < 100)
            {
                displayedScore = score;
            }
            else
            {
                displayedScore += scoreDifference / 2;
            }
        
        }
    }

    void OnGUI() {
        GUI.skin = counterGUISkin;
        GUILayout.BeginArea(new Rect(10, 10, 200, 100));
        GUILayout.TextArea(" Score " + displayedScore.ToString());
        // One-digit values get a leading zero, so 7 reads 0:07.
        if(secondsRemaining < 10)
        {
            GUILayout.TextArea(" Time left 0:0" + secondsRemaining.ToString());
        }
        else
        {
            GUILayout.TextArea(" Time left 0:" + secondsRemaining.ToString());
        }
        
        GUILayout.EndArea();
        
    }
	// Update is called once per frame
	void Update () {
        growDisplayedScoreValue();
        
	}


}
