using UnityEngine;

/// <summary>
/// Only position is set each frame; this object's rotation is not copied from player.
/// </summary>
public class FollowPlayerRotation : MonoBehaviour
{

    public Transform player;

    public Vector3 offset;

    // Update is called once per frame
    void Update()
    {
        transform.position = player.position + offset;
    }
}
