/*
 * RestartGame loads the scene at build index 2, and QuitGame closes the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MortMenu : MonoBehaviour
{
    private const int sceneIndex = 2;

    public void RestartGame()
    {
        SceneManager.LoadScene(sceneIndex);
    }

    public void QuitGame()
    {
        Application.Quit();

    }
}
