/*
 * Deals damageAmount to any PlayerHealth it touches, through either a physical collision or a
 * trigger, and then removes itself. On a collision it also removes itself when it hits an object
 * tagged Container; any other contact leaves it in place.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnemyBullet : MonoBehaviour
{
  [SerializeField]
  private float damageAmount = 10f;

  void Start()
  {

  }

  // Update is called once per frame
  void Update()
  {

  }

  private void OnCollisionEnter(Collision collision)
  {


    if (collision.gameObject.TryGetComponent<PlayerHealth>(out PlayerHealth health))
    {
      health.TakeDamage(damageAmount);
      Destroy(gameObject);
    }

    if (collision.gameObject.CompareTag("Container"))
    {
      Destroy(gameObject);

    }
  }

  private void OnTriggerEnter(Collider other)
  {

    if (other.gameObject.TryGetComponent<PlayerHealth>(out PlayerHealth health))
    {
      health.TakeDamage(damageAmount);
      Destroy(gameObject);
    }

  }
}
