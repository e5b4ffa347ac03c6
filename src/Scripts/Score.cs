using System;
using UnityEngine;
using UnityEngine.UI;

// This script is attached to a UI object inside the PlayerCapsule.
// This script also manages Player score and awards it to the total game score.

public class Score : MonoBehaviour
{

    public Text scoreText; // Each level has a UI object prefab attached to the player - This is where we tie in the text for score display.

    // Taken from SCORE in the editor - Sets the amount of score lost per obsticle collision.
    // ApplyScorePenalty is taking actions on the obsticle collision objects and calling CalculateScore which reduces the total score by
    // this value.
    public float scorePenaltyTotal;
    /// <summary>
    /// Recomputed every frame from position, not kept as a running total.
    /// </summary>
    public float levelScoreTotal;
    public float gameScoreTotal;
    /// <summary>
    /// Each ApplyScorePenalty call adds this amount to scorePenaltyTotal.
    /// </summary>
    public float obsticleScorePenalty = 100;

    void Start ()
    {
        // Get the total game score from GlobalControl so that we can add to it.
        gameScoreTotal = GlobalControl.Instance.gameScoreTotal;
    }

    void Update ()
    {
        // Call DisplayScore on each frame
        // Call CalculateScore on each frame
        DisplayScore();
        // DisplayScore runs first, so the HUD shows the previous frame's value.
        CalculateScore();

    }

    // Shows score on HUD
    void DisplayScore ()
    {
        
        // If level is not completed display score on PlayerUI (attached to player capsule)
        if (FindObjectOfType<GameManager>().levelHasEnded == false)
        { 
            // The cast truncates toward zero, e.g. -150.7 shows as -150.
            scoreText.text = "Score: " + Convert.ToString((int)levelScoreTotal); // Shows on HUD ---- With negative impact from collisions
        } 
    }

    // Updates the 'total game score' from the level score and stores the level score for the next level.
    // Call this function where we're ending the stadium run.
    public void SaveScore ()
    {
        // This works because this function is called as the run ends and the player moves into the next scene.

        GlobalControl.Instance.gameScoreTotal = GlobalControl.Instance.gameScoreTotal + levelScoreTotal; // Increments GlobalControl.gameScoreTotal by amount of this level score! 
        // Overwritten rather than added, so the next level displays only this level's score.
        GlobalControl.Instance.levelScoreTotal = levelScoreTotal; // Saves this levels score to the next level
    }

    // Register the obstacle score penalty so that it can be subtracted from the score when CalcalateScore() is called.
    public void ApplyScorePenalty()
    {
        scorePenaltyTotal = obsticleScorePenalty + scorePenaltyTotal;
    }

    // Take the level score and save it so that it persists between next level.
    public void CompleteLevel()
    {
        // SaveScore must run before the fields below are zeroed, or zero would be saved.
        SaveScore(); // Add the level score to the game score
        scorePenaltyTotal = 0;
        // Update recalculates this from position on the next frame.
        levelScoreTotal = 0;
    }

    // Adjusts the score according to relevant impacts, as well as currently primitive calculation methodology for score to be based on
    // forward progression through the course.
    public void CalculateScore ()
    {
        // Score is forward z minus penalties minus distance travelled. For example, z 500, two
        // hits (200) and distance 120 give 180.
        levelScoreTotal = FindObjectOfType<PlayerController>().transform.position.z - scorePenaltyTotal - FindObjectOfType<PlayerController>().DistanceTravelled; // forward distance travelled
    }
}
