using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Frees the cursor for clicking menu buttons.
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }

    public void ReloadGame()
    {
        // Loads scene 0 and resets time scale to normal.
        SceneManager.LoadScene(0);
        Time.timeScale = 1;
    }
}
