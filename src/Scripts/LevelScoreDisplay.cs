using System;
using UnityEngine;
using UnityEngine.UI;

public class LevelScoreDisplay : MonoBehaviour
{
    // This script should be tied to "PlayerUI" which can be found within the "PlayerCapsule"

    public Text scoreText;

    // Get the levelScoreTotal from GlobalControl - Only relevant at start of each level
    void Start()
    {
        // Shows the previous level's saved score once; the int cast truncates toward zero, e.g.
        // 99.9 becomes 99.
        scoreText.text = Convert.ToString((int)GlobalControl.Instance.levelScoreTotal);
    }
}
