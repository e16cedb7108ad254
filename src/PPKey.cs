/*
 * Each frame that enemyHealth.hitPoints is 10 or less, it shows popupPanel and starts a coroutine
 * that hides it again after popupDuration seconds.
 */
using System.Collections;
using UnityEngine;

public class PPKey : MonoBehaviour
{
    public EnemyHealth enemyHealth;
    public GameObject popupPanel;
    public float popupDuration = 3f;

    void Update()
    {
        // Vérifie si la santé du Salute est inférieure ou égale à 10
        if (enemyHealth.hitPoints <= 10f)
        {
            Debug.Log("Salute a 0: Pop-up in arrivo!");
            SpawnPopup();
        }
    }

    public void SpawnPopup()
    {
        popupPanel.SetActive(true);
        // Update calls this every frame while the condition holds, so a further hide timer starts
        // on each of those frames.
        StartCoroutine(HidePopupAfterSeconds(popupDuration));
    }

    IEnumerator HidePopupAfterSeconds(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        popupPanel.SetActive(false);
    }
}
