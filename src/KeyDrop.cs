/*
 * Takes damage and, once hitPoints reach zero or below, destroys itself and spawns itemPrefab at
 * its position. Destroy is deferred to the end of the frame, so DropItem still runs after it.
 */
using UnityEngine;

public class KeyDrop : MonoBehaviour
{

  [SerializeField]
  private float hitPoints = 100f;

  [SerializeField]
  private GameObject itemPrefab;
  public void TakeDamage(float damage)
  {
    hitPoints -= damage;

    if (hitPoints <= 0)
    {
      Destroy(gameObject);
      DropItem();
    }
  }

  private void DropItem()
  {
    if (itemPrefab != null)
    {
      Instantiate(itemPrefab, transform.position, Quaternion.identity);
    }
  }


}
