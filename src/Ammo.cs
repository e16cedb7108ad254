using UnityEngine;

/// <summary>
/// The player's rounds, one slot for each AmmoType.
/// </summary>
public class Ammo : MonoBehaviour
{
    [SerializeField]
    private AmmoSlot[] ammoSlots;

    [SerializeField]
    private int pickupAmount = 30;

    [System.Serializable]
    public class AmmoSlot
    {
        public AmmoType ammoType;
        public int ammoAmount;
    }

    public int GetCurrentAmmo(AmmoType ammoType)
    {
        return GetAmmoSlot(ammoType).ammoAmount;
    }

    public void ReduceCurrentAmmo(AmmoType ammoType)
    {
        GetAmmoSlot(ammoType).ammoAmount--;
    }

    // An AmmoPickup names no type, so every slot gets the pickup amount.
    public void IncreaseCurrentAmmo()
    {
        foreach (AmmoSlot slot in ammoSlots)
        {
            slot.ammoAmount += pickupAmount;
        }
    }

    private AmmoSlot GetAmmoSlot(AmmoType ammoType)
    {
        foreach (AmmoSlot slot in ammoSlots)
        {
            if (slot.ammoType == ammoType)
            {
                return slot;
            }
        }
        return null;
    }
}
