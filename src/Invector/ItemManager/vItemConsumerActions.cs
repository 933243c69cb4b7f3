/*
 * Declares an equip/unequip contract that receives the vItem involved, and four item categories
 * numbered 0 to 3.
 */
using Invector.CharacterController;
using UnityEngine;

namespace Invector.ItemManager
{
    public interface vIEquipment
    {
        void OnEquip(vItem item);
        void OnUnequip(vItem item);
    }

    public enum vItemType
    {
        Consumable = 0,
        MeleeWeapon = 1,
        Shooter = 2,
        Ammo = 3,
    }
}
