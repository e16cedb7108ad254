/*
 * When an object tagged Player enters this trigger, it plays the pickup sound, calls
 * IncreaseHealth on the first PlayerHealth in the scene, and removes the pickup 0.3 seconds later.
 */
using UnityEngine;

public class HealthPickup : MonoBehaviour
{
    [SerializeField]
    private int health = 200;

    [SerializeField]
    private AudioSource healthPickSource;

    private void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("Player"))
        {
            healthPickSource.Play();
            Object.FindObjectOfType<PlayerHealth>().IncreaseHealth();
            Destroy(gameObject, 0.3f);
        }
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
