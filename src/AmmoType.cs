/// <summary>
/// One kind of round for each of WeaponSwitcher's two weapons.
/// </summary>
public enum AmmoType
{
    Bullets,
    Shells
}
