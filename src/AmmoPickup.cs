/*
 * When an object tagged Player enters this trigger, it plays the pickup sound, calls
 * IncreaseCurrentAmmo on the first Ammo found in the scene, and removes the pickup.
 */
using UnityEngine;

public class AmmoPickup : MonoBehaviour
{
    [SerializeField]
    private int ammoAmmount = 30;

    [SerializeField]
    private AudioSource ammoPickSource;

    private void OnTriggerEnter(Collider other)
    {

        if(other.gameObject.CompareTag("Player"))
        {
            Debug.Log("Ammo collected!");
            ammoPickSource.Play();
            Object.FindObjectOfType<Ammo>().IncreaseCurrentAmmo();
            Destroy(gameObject);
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
