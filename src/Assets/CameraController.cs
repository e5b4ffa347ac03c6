using UnityEngine;

// This script should be placed on the "player camera" AKA the camera you see when you play the game.

// This script was intended to work with a singular camera that is to be a child of the player.
public class CameraController : MonoBehaviour
{

    // Fields that will provide easy control over the positioning of the camera at the editor level. This field will allow us to assign
    // an object we have placed in the map for each game level as a "holding place" for the camera. The camera will follow the position
    // of this object during play.
    [SerializeField]
    private Transform putCameraHere;

    // Field that will provide easy control of the direction of the camera at the editor level.
    // This object will need to be placed in the editor somewhere that we can reference. By asigning the following two fields as
    // objects, we can move these objects in the position we want in the editor and have the camera adjust accordingly, allowing
    // us to easily adjust the camera in real time through the editor.
    [SerializeField]
    private Transform lookHere;

    // Providing offset field so that we can play around with distances from assigned objects
    public Vector3 offset;

    // Variables available for future expansion.
    public float smoothTime = 0.5f;
    public float damping = 0.125f;


    // Update is called once per frame
    void Update()
    {

        // Simple players position, followed by rotation
        // set position to put camera here.
        transform.position = putCameraHere.position + offset;
        // Set rotation to look here
        transform.LookAt(lookHere);
    }
}
