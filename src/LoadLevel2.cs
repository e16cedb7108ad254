/*
 * Any collision with this object loads the scene one build index after the active scene; Update
 * does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadLevel2 : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter()
    {
        NextLevel();
    }

    void NextLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
