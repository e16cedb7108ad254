using UnityEngine;

public class PPTorche : MonoBehaviour
{
    public GameObject popupPanel;
    public float popupDuration = 3f;

    /// <summary>
    /// Panel starts hidden and only shows on entering the trigger.
    /// </summary>
    void Start()
    {
        popupPanel.SetActive(false);
    }

    void OnTriggerEnter(Collider other)
    {
        // Vérifie si l'objet en collision est le joueur
        if (other.CompareTag("Player"))
        {
            // Active le pop-up
            popupPanel.SetActive(true);
        }
    }

    void Update()
    {
        // A is also the torch key, so toggling the torch closes this popup and removes the trigger
        // for good.
        if (Input.GetKeyDown(KeyCode.A))
        {
            popupPanel.SetActive(false);
            Destroy(gameObject);
        }
    }

}
