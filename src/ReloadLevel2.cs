/*
 * Button handlers that either load build scene 3 with timeScale reset to 1 or quit the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReloadLevel2 : MonoBehaviour
{
    public void ReloadGame()
    {
        SceneManager.LoadScene(3);
        Time.timeScale = 1;
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
