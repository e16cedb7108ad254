using UnityEngine;
using UnityEngine.SceneManagement;

public class GoLv2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Unlocks the cursor so the menu buttons can be clicked.
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }

    public void ReloadGame()
    {
        SceneManager.LoadScene(3);
        // Restores normal time in case it was paused when the button was used.
        Time.timeScale = 1;
    }
}
