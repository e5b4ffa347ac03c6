using System;
using UnityEngine;
using UnityEngine.UI;

// This script is tied to the ScoreDisplay test in MainMenu which pulls gameScoreTotal from GlobalControl and displays it to the user.

public class TotalScoreDisplay : MonoBehaviour
{
    // Element in MainMenu that we're tying this script to.
    public Text scoreText;


    // Get total score from GlobalControl and displays it to the user in MainMenu once.
    void Start()
    {
        // Read once at Start, so later changes to gameScoreTotal don't refresh this text;
        // fractions are truncated.
        scoreText.text = Convert.ToString((int)GlobalControl.Instance.gameScoreTotal);
    }
}
