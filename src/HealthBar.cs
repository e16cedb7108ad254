using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{
    [SerializeField]
    private Image healthbarSprite;
    // Start is called before the first frame update
    void Start()
    {

    }

    public void UpdateHealthBar(float maxHealth, float currentHealth)
    {
        // fillAmount expects 0 to 1, e.g. 50 of 200 gives 0.25; maxHealth must not be zero.
        healthbarSprite.fillAmount = currentHealth / maxHealth;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
