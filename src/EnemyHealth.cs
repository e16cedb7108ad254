/*
 * Subtracts each hit from hitPoints. Once they reach zero or below, it spawns itemPrefab if one is
 * set, shows popupPrefab only when the active scene is named targetSceneName, and destroys the
 * enemy.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnemyHealth : MonoBehaviour
{
    [SerializeField]
    public float hitPoints = 100f;
    [SerializeField]
    private GameObject itemPrefab;

    [SerializeField]
    private GameObject popupPrefab;

    [SerializeField]
    private float popupDuration = 3f;

    [SerializeField] 
    private string targetSceneName = "Level_Tuto";

    public void TakeDamage(float damage)
  {
    hitPoints -= damage;

    if (hitPoints <= 0)
    {
      DropItem();

      Scene currentScene = SceneManager.GetActiveScene();

      if (currentScene.name == targetSceneName)
            {
                ShowPopup();
            }
      Destroy(gameObject);
    }
  }

  public void DropItem()
  {
    if (itemPrefab != null)
    {
      Instantiate(itemPrefab, transform.position, Quaternion.identity);
    }
  }

  private void ShowPopup()
    {
        if (popupPrefab != null)
        {
            GameObject popup = Instantiate(popupPrefab, transform.position, Quaternion.identity);

            // The popup runs on its own timer of popupDuration seconds, so it stays visible after
            // the enemy is destroyed.
            Destroy(popup, popupDuration);
        }
    }
}
