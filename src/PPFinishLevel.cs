/*
 * Shows popupPanel when the player enters the trigger and hides it two seconds later; FinishArea
 * calls HidePopup to hide it at once.
 */
using System.Collections;
using UnityEngine;

public class PPFinishLevel : MonoBehaviour
{
    public GameObject popupPanel;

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
        // Cancels any earlier hide timer, so entering again restarts the full two seconds.
        StopAllCoroutines();
        StartCoroutine(HidePopupAfterSeconds(2f));
    }

    IEnumerator HidePopupAfterSeconds(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        popupPanel.SetActive(false);
    }

    public void HidePopup()
    {
        popupPanel.SetActive(false);
    }
}
