using UnityEngine;

// This script is placed in the field (capsule) object where we see that placed at the end of each level. 
// This is another interesting example of collision and is used for the end of stadium object. 
// The magical part of the script is tying in the gameManager - which we can then call the function CompleteLevel AKA Level Ended.
// This directly calls Score > SaveScore which saves score to GlobalControl -> without it we lose the save to next level.

// NOTE !!! Stadium Seating available but void anywhere else as Capsule must be moved seperately.

public class EndTrigger : MonoBehaviour
{

    public GameManager gameManager; // tying in the gamemanager script so it can be called
    public Score score; // tying in the scrip so it can be called

    // We're taking collision, then setting the endcol var as the btyton tag Player (on player capsule) 
    // if the player does interact with the end collider - directly make gameManager.CompleteLevel();
    // This will stop any level collisions or movement from the player ~~ final end go
    // stops re-entering end of run

    public void OnTriggerEnter (Collider collisionInfo)
    {
        // Reads the tag from a Collider on the same GameObject as the one that entered.
        Collider endCol = collisionInfo.GetComponent<Collider>();

        // Only an object tagged Player ends the level; any other collider entering the trigger is
        // ignored.
        if (endCol.tag == "Player")
        {
            // This is the only route to Score.SaveScore, which carries the score into
            // GlobalControl for the next level.
            gameManager.CompleteLevel();
        }

    }
}
