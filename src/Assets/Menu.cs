/*
 * Public button handlers that switch scenes by build order or by name, and zero both GlobalControl
 * score totals when restarting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{

    public void StartGame ()
    {
        // Loads the scene after the active one in build order, so index 0 leads to index 1.
        SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void GoToInstructionMenu ()
    {
        SceneManager.LoadScene ("Instructions");
    }

    public void GoToPracticeMap ()
    {
        SceneManager.LoadScene("PracticeMap");
    }

    public void GoToMainMenu ()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void RestartGame ()
    {
        SceneManager.LoadScene("MainMenu");
        ResetScore ();
    }

    public void ResetScore ()
    {
        GlobalControl.Instance.levelScoreTotal = 0;
        GlobalControl.Instance.gameScoreTotal = 0;
    }

    public void Quit ()
    {
        Application.Quit ();
    }
}
