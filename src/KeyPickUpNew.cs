/*
 * Counts key pickups toward a goal of two. Touching an object tagged Key or Key2 removes it, sets
 * the matching flag read through HasKey or HasKey2, and refreshes the counter text. When the
 * shared count reaches exactly two, the object tagged ExitDoor is destroyed.
 */
using TMPro;
using UnityEngine;

public class KeyPickUpNew : MonoBehaviour
{
   private bool hasKey;
   private bool hasKey2;

   public TextMeshProUGUI keyCounterText; // Référence au texte du compteur de clés
   private int keysCollected = 0; // Compteur de clés

   private void Start()
   {
      UpdateKeyCounter(); // Mettre à jour le texte au début du jeu
   }

   public bool HasKey()
   {
      return hasKey;
   }

   public bool HasKey2()
   {
      return hasKey2;
   }

   private void OnTriggerEnter(Collider other)
   {

      if (other.CompareTag("Key"))
      {
         keysCollected++;
         Debug.Log("Key collected! Total keys: " + keysCollected);

         UpdateKeyCounter();
         hasKey = true;
         Debug.Log("Key collected!");
         Destroy(other.gameObject);

      }

      if (other.CompareTag("Key2"))
      {
         keysCollected++;
         Debug.Log("Key collected! Total keys: " + keysCollected);

         UpdateKeyCounter();
         hasKey2 = true;
         Debug.Log("Key 2 collected!");
         Destroy(other.gameObject);
      }
   }
   private void UpdateKeyCounter()
   {
      keyCounterText.text = keysCollected + " /2";
      Debug.Log("UI Updated: Keys = " + keysCollected);

      // Both tags feed one counter, so picking up two Key objects also reaches 2 and opens the
      // door while hasKey2 stays false.
      if (keysCollected == 2)
      {
         Destroy(GameObject.FindWithTag("ExitDoor"));
      }
   }
}
