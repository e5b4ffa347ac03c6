using UnityEngine;

/// <summary>
/// Copies target position plus offset each frame; rotation is left untouched.
/// </summary>
public class FollowPlayer : MonoBehaviour
{

    public Transform target;

    public Vector3 offset;

    // Update is called once per frame
    void Update()
    {
        transform.position = target.position + offset;
    }
}
