/*
 * BackMenu loads the scene at build index 1, and QuitGame closes the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class VictoireMenu : MonoBehaviour
{
    private const int sceneIndex = 1;

    public void BackMenu()
    {
        SceneManager.LoadScene(sceneIndex);
    }

    public void QuitGame()
    {
        Application.Quit();

    }
}
