/*
 * Marks the level as finished, saves the score through Score and shows the completion UI;
 * restarting reloads the active scene only while the level is unfinished.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{

    public bool levelHasEnded = false; // Has the level ended?

    public float restartDelay; // How long to wait before restarting game
    public GameObject completeLevelUI;

    public void CompleteLevel ()
    {
        levelHasEnded = true;
        FindObjectOfType<Score>().CompleteLevel();
        completeLevelUI.SetActive(true);
    }

    public void RestartLevel ()
    {
        // Once CompleteLevel has run, restart requests are only logged.
        if (levelHasEnded == false)
        {
            Restart ();
        }
        
        else
        {
            Debug.Log ("Something fucked in Game Manager");
        }

    }

    void Restart ()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
