/*
 * Declares two attack types and a flags enum in which Damage | Recoil equals 3.
 */
using UnityEngine;
using UnityEngine.Events;

public enum vAttackType
{
    Unarmed = 0,
    MeleeWeapon = 1
}

[System.Flags]
public enum vHitBoxType
{
    Damage = 1, Recoil = 2
}
