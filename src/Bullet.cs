/*
 * Removes itself after life seconds or on its first collision. If the object it hits is tagged
 * Container, that object is destroyed as well.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
   public float life = 3;

   private void Awake()
   {
      Destroy(gameObject, life);
   }

   private void OnCollisionEnter(Collision collision)
   {
      if (collision.gameObject.tag == "Container")
      {
         Destroy(collision.gameObject);
      }
      Destroy(gameObject);
   }

}
