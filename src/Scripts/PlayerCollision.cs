using UnityEngine;

// This script is attached at the object (capsule / player object) level.


public class PlayerCollision : MonoBehaviour
{

    Collision collision;

    // because this script is attached at the object level collision can easily be handled with simple if else handling ---- we don't need the complex nested logic required by the child scripts for collisions.

    // On collision on ground, the movement no longer uses force and instead moves by direct function return to remove movement delay.
    public void OnCollisionStay (Collision collision)
    {
        // Any touching collider counts as ground, walls and obstacles included; PlayerMotor reads
        // these flags each physics step.
        GetComponent<PlayerController>().performGroundMovement = true;
        GetComponent<PlayerController>().performAirMovement = false;
    }


    // On exits collision, the player is no longer on the ground so is treated as in air !! Physics will move the player after being bumped etc.
    public void OnCollisionExit (Collision collision)
    {
        // Leaving one contact sets air mode even while another contact remains, until the next
        // OnCollisionStay resets it.
        GetComponent<PlayerController>().performGroundMovement = false;
        GetComponent<PlayerController>().performAirMovement = true;
    }

}
