/*
 * Contracts for ammo with a fixed id and a settable count, and for checking and reloading shooter
 * weapons.
 */
using UnityEngine;
using TMPro;
using Invector.vShooter;

public interface vIAmmo
{
    int id { get; }
    int count { get; set; }
}

public interface vIAmmoManager
{
    bool CanReload(vShooterWeapon weapon);
    void ReloadWeapon(vShooterWeapon weapon);
}
