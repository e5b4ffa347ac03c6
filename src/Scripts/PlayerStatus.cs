using UnityEngine;
using UnityEngine.UI;

// Currently unused and to be applied at future date.

public class PlayerStatus : MonoBehaviour
{

    /// <summary>
    /// Runs every physics step but changes no state.
    /// </summary>
    void FixedUpdate()
    {

    }
	
}
