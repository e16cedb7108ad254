/*
 * Any collision with this object loads the scene whose build index follows the active one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToEndgame : MonoBehaviour
{
    void OnCollisionEnter()
    {
        NextLevel();
    }

    void NextLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
