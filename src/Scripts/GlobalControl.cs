using UnityEngine;

// This script keeps track of (and sets) anything that is required to be saved and persist between scenes / levels
// applies to global player accomplishments. For example, total accumulated score etc.

public class GlobalControl : MonoBehaviour
{

    // Local object for this class to be called in whichever scenes required as "GlobalControl.Instance.X"
    public static GlobalControl Instance;

    // Fields used for saving score between scenes / levels
    public float gameScoreTotal;
    /// <summary>
    /// Holds the last completed level's score, which LevelScoreDisplay shows at the start of the
    /// next level.
    /// </summary>
    public float levelScoreTotal; 

    void Awake ()
    {
        // If the object this class is attached to is called and there isn't one currently stored in Instance var --- It will be created and marked DontDestroy
        // This object will be marked as DontDestroy --- To ensure it is referenceable from any level
        // Then this object will be marked as Instance for GlobalControl --- So we can reference it in each scene as GlobalControl.Instance.X
        if (Instance == null)
        {
            
            // The object survives scene loads, so the score totals carry over; Unity applies this
            // only to root GameObjects.
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }
        
        // If there is an object stored in Instance variable - The current object will be destroyed to prevent multiples of this object in any future levels.
        else if (Instance != this)
        {

            // Loading a scene that also contains a GlobalControl creates a duplicate here;
            // destroying it keeps the first instance's totals.
            Destroy(gameObject);

        }
    }
}
