/*
 * Fires a hitscan shot on each left click while ammoSlot holds ammo of ammoType. A ray from
 * WeaponCamera, up to range, places a hit effect that lasts one second and damages any EnemyHealth
 * it strikes; one round is then spent. The count is written to ammoText every frame. A click with
 * no ammo plays NoAmmoSource instead.
 */
using UnityEngine;
using TMPro;

public class ShootingPoint : MonoBehaviour
{
    public Transform bulletSpawnPoint;
    public GameObject bulletPrefab;
    public float bulletSpeed = 10f;

    [SerializeField] Camera WeaponCamera;
    [SerializeField] float range = 100f;
    [SerializeField] float damage = 50f;
    [SerializeField] GameObject hitEffect;
    [SerializeField] GameObject hitEnemy;
    [SerializeField] Ammo ammoSlot;
    [SerializeField] TextMeshProUGUI ammoText;
    [SerializeField] AmmoType ammoType;

    [SerializeField] AudioSource shootingSource;
    [SerializeField] AudioSource NoAmmoSource;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        DisplayAmmo();
        if(Input.GetMouseButtonDown(0))
        {
            Shoot();
        }
    }

    void DisplayAmmo()
    {
        int currentAmmo = ammoSlot.GetCurrentAmmo(ammoType);
        ammoText.text = currentAmmo.ToString();
    }

    void Shoot()
    {
        // Ammo is checked before the ray is cast, so a click with 0 left never raycasts. A round
        // is spent even when the ray hits nothing.
        if(ammoSlot.GetCurrentAmmo(ammoType) > 0)
        {
            ProcessRayCast();
            ammoSlot.ReduceCurrentAmmo(ammoType);
            shootingSource.Play();
        }
        else if (ammoSlot.GetCurrentAmmo(ammoType) <= 0)
        {
            shootingSource.Stop();
            NoAmmoSource.Play();
        }
    }

    void ProcessRayCast()
    {
        RaycastHit hit;
        // The ray starts at the camera rather than at bulletSpawnPoint, so shots follow the centre
        // of the view.
        if(Physics.Raycast(WeaponCamera.transform.position, WeaponCamera.transform.forward, out hit, range))
        {
            CreateHitImpact(hit);
            EnemyHealth target = hit.transform.GetComponent<EnemyHealth>();
            if(target == null)
            {
                return;
            }
            target.TakeDamage(damage);
        }
    }

    void CreateHitImpact(RaycastHit hit)
    {
        GameObject impact = Instantiate(hitEffect, hit.point, Quaternion.LookRotation(hit.normal));
        Destroy(impact, 1f);
    }
}
