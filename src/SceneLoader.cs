/*
 * Button handlers that either load build scene 1 with timeScale reset to 1 or quit the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour
{
    public void ReloadGame()
    {
        SceneManager.LoadScene(1); 
        Time.timeScale = 1;
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
