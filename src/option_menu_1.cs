/*
 * SetResolution applies a windowed resolution chosen by the dropdown index: 640x360 for 0 and
 * 1920x1080 for 1, with any other index leaving the resolution unchanged. The back button loads
 * build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class option_menu_1 : MonoBehaviour
{
   public TMP_Dropdown DResolution;

   public void SetResolution()
   {
      switch (DResolution.value)
      {
         case 0:
            Screen.SetResolution(640, 360, false);
            Debug.Log("640x360");
            break;
         case 1:
            Screen.SetResolution(1920, 1080, false);
            Debug.Log("1920x1080");
            break;
      }
   }

   public void OnBackButtonPressed()
   {
      SceneManager.LoadScene(0);
   }

}
