/*
 * When the player enters this trigger and playerKeyPickup reports the key, it destroys the object
 * tagged ExitDoor and loads build scene 3. Without the key it only logs a message.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FinishTuto : MonoBehaviour
{
    public KeyPickTuto playerKeyPickup;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (playerKeyPickup.HasKey())
            {
                // Détruire la porte de sortie
                Destroy(GameObject.FindWithTag("ExitDoor"));

                Debug.Log("Level complete");
                // Charger la scène de victoire
                SceneManager.LoadScene(3);
            }
            else
            {
                Debug.Log("You need the key to finish the level!");
            }
        }
    }
}
