/*
 * Main menu buttons that load the scene at build index 2 or 1, or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menu : MonoBehaviour
{
    public void playGame()
    {

        SceneManager.LoadScene(2);

    }

    public void settingGames()
    {
        SceneManager.LoadScene(1);

    }

    public void QuitGame()
    {

        Application.Quit();

    }
}
