/*
 * Activates the child whose order among this object's children equals currentWeapon and
 * deactivates all the others. Key 1 selects index 1 and key 2 selects index 0.
 */
using UnityEngine;

public class WeaponSwitcher : MonoBehaviour
{
    [SerializeField] int currentWeapon;
    // Start is called before the first frame update
    void Start()
    {
        SetWeaponActive();
    }

    private void SetWeaponActive()
    {
        int weaponIndex = 0;

        // If currentWeapon is outside the child count, every child ends up inactive.
        foreach(Transform weapon in transform)
        {
            if(weaponIndex == currentWeapon)
            {
                weapon.gameObject.SetActive(true);
            }
            else
            {
                weapon.gameObject.SetActive(false);
            }

            weaponIndex++;
        }
    }

    // Update is called once per frame
    void Update()
    {
        int previousWeapon = currentWeapon;
        ProcessKeyInput();
        // Children are reset only when a key press changed the index. If both keys are pressed in
        // one frame, key 2 is checked last and index 0 is kept.
        if(previousWeapon != currentWeapon)
        {
            SetWeaponActive();
        }
    }

    private void ProcessKeyInput()
    {
        if(Input.GetKeyDown(KeyCode.Alpha1))
        {  
            currentWeapon = 1;
        }
        if(Input.GetKeyDown(KeyCode.Alpha2))
        {  
            currentWeapon = 0;
        }
        
    }
}
