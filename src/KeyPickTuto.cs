/*
 * Counts objects tagged Key that the player touches. Each touched key is removed, hasKey is set,
 * and keyCounterText shows the count out of one.
 */
using TMPro;
using UnityEngine;

public class KeyPickTuto : MonoBehaviour
{
    public bool hasKey;
    public TextMeshProUGUI keyCounterText;
    public int keysCollected = 0;

    private void Start()
    {
        UpdateKeyCounter();
    }

    public bool HasKey()
    {
        return hasKey;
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

    }
    private void UpdateKeyCounter()
    {
        keyCounterText.text = keysCollected + " /1";
        Debug.Log("UI Updated: Keys = " + keysCollected);

        // The check is an exact match, so the first key destroys the object tagged ExitDoor and
        // any later key pushes the count past 1 without effect. Start also runs this check, so a
        // keysCollected of 1 set in the Inspector opens the door at once.
        if (keysCollected == 1)
        {
            Destroy(GameObject.FindWithTag("ExitDoor"));
        }
    }
}
