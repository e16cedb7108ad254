/*
 * Ends the level when the player enters this trigger holding both keys reported by
 * playerKeyPickup. It loads build scene 5, unlocks and shows the cursor, and hides the
 * keyMissingpanel popup. Without both keys it only logs a message.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FinishArea : MonoBehaviour
{
    public KeyPickUpNew playerKeyPickup;
    public PPFinishLevel keyMissingpanel;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (playerKeyPickup.HasKey() && playerKeyPickup.HasKey2())
            {
                Debug.Log("Level complete");
                SceneManager.LoadScene(5);
                Cursor.lockState = CursorLockMode.None;
                Cursor.visible = true;
                keyMissingpanel.HidePopup();
            }
            else
            {
                Debug.Log("You need all the keys to finish the level!");
            }
        }
    }
}
