using UnityEngine;

// This script is placed on each obstacle object in the course.
// When the player capsule (tag Player) collides with the obstacle, the Score script registers the obstacle score penalty,
// which CalculateScore then takes off the HUD score. Staying against the obstacle costs nothing more.

public class ObstacleCollision : MonoBehaviour
{

    // We're taking the collision, then checking the tag of the collider that hit the obstacle (Player on the player capsule)
    // if the player does hit the obstacle - directly make Score.ApplyScorePenalty();

    public void OnCollisionEnter (Collision collisionInfo)
    {
        // The tag lives on the player's game object; renaming it there or here alone stops every
        // penalty.
        if (collisionInfo.collider.tag == "Player")
        {
            FindObjectOfType<Score>().ApplyScorePenalty();
        }

    }
}
