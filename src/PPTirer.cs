using System.Collections;
using UnityEngine;

public class PPTirer : MonoBehaviour
{
    public GameObject popupPanel;
    public float popupDuration = 3f;

    void OnTriggerEnter(Collider other)
    {
        // Vérifie si l'objet en collision est le joueur
        if (other.CompareTag("Player"))
        {
            // Active le pop-up
            ShowPopup();
        }
    }

    void ShowPopup()
    {
        popupPanel.SetActive(true);

        // Démarre une coroutine pour cacher le pop-up après quelques secondes
        StartCoroutine(HidePopupAfterSeconds(popupDuration));
    }

    /// <summary>
    /// The trigger object is destroyed after hiding, so this popup appears once.
    /// </summary>
    IEnumerator HidePopupAfterSeconds(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        popupPanel.SetActive(false);
        Destroy(gameObject);
    }
}
