/*
 * Escape toggles between Pause and Resume. Pause shows pauseMenuUI and sets Time.timeScale to 0;
 * Resume hides it and restores 1. Update still runs at a time scale of zero, so Escape can
 * unpause, and both methods are public so UI buttons can call them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
   public GameObject pauseMenuUI;
   private bool isPaused = false;

   void Update()
   {
      if (Input.GetKeyDown(KeyCode.Escape))
      {
         Debug.Log("pressed");
         if (isPaused)
         {
            Resume();
         }
         else
         {
            Pause();
         }
      }
   }

   public void Resume()
   {
      isPaused = false;
      pauseMenuUI.SetActive(isPaused);
      Time.timeScale = 1f;
      Debug.Log("MaFonction desactive a été appelée avec succès !");
   }

   public void Pause()
   {
      isPaused = true;
      pauseMenuUI.SetActive(isPaused);
      Time.timeScale = 0f;
      Debug.Log("MaFonction active  a été appelée avec succès !");

   }



}
