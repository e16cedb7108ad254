/*
 * Tracks player health against a cap of 200 and sends the values to healthbar. Once health reaches
 * 0 or below, it unlocks and shows the cursor and loads build scene 6.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerHealth : MonoBehaviour
{
    [SerializeField] float health = 200;
    [SerializeField] float maxHealth = 200;
    [SerializeField] HealthBar healthbar;
    // Start is called before the first frame update
    void Start()
    {
        healthbar.UpdateHealthBar(maxHealth, health);
    }

    // Update is called once per frame
    void Update()
    {
        if(health > 200)
        {
            health = 200;
        }
    }

    public void IncreaseHealth()
    {
        if(health < 200)
        {
            healthbar.UpdateHealthBar(health, health);
            // Adds a full 200 whenever health is below 200, and Update clamps the result on the
            // next frame. For example, 150 becomes 350 and then 200.
            health += 200;
        }
    }

    public void TakeDamage(float amount)
    {
        health -= amount;
        healthbar.UpdateHealthBar(maxHealth, health);
        if(health <= 0)
        {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            SceneManager.LoadScene(6);
        }
    }
}
