/*
 * Each frame measures the distance to target. When that distance is within chaseRange, the enemy
 * turns to face the target and starts the shooting coroutine unless one is already running. The
 * coroutine spawns one bullet at eyes, pushes it forward, schedules its removal after 3.5 seconds,
 * and keeps isShooting set for two seconds. Inside range, the enemy therefore fires at most once
 * every two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class EnemyAI : MonoBehaviour
{
  [SerializeField]
  private Transform target;

  [SerializeField]
  private float chaseRange = 5f;

  [SerializeField]
  private float damage = 40f;

  private NavMeshAgent navMeshAgent;

  private float distanceToTarget = Mathf.Infinity;

  private EnemyHealth health;

  public float enemyBulletSpeed;

  public GameObject enemyBullet;

  public GameObject eyes;

  bool isShooting;


  void Start()
  {
    navMeshAgent = GetComponent<NavMeshAgent>();
    health = GetComponent<EnemyHealth>();
  }

  void Update()
  {
    distanceToTarget = Vector3.Distance(target.position, transform.position);
    ShootAtPlayer();
  }

  void ShootAtPlayer()
  {
    if (distanceToTarget <= chaseRange)
    {

      transform.LookAt(target);


      if (!isShooting)
      {
        StartCoroutine(shootRoutine());
      }

    }

  }


  IEnumerator shootRoutine()
  {
    if (isShooting)
      yield break;

    isShooting = true;

    GameObject bullet = Instantiate(enemyBullet, eyes.transform.position, eyes.transform.rotation);

    Rigidbody rb = bullet.GetComponent<Rigidbody>();

    rb.AddForce(rb.transform.forward * enemyBulletSpeed);

    Destroy(bullet, 3.5f);

    yield return new WaitForSeconds(2f);

    isShooting = false;
  }



  private void OnDrawGizmosSelected()
  {

    Gizmos.color = Color.red;
    Gizmos.DrawWireSphere(transform.position, chaseRange);


  }
}
