/*
 * Declares delegate signatures for slot callbacks. Three take a single vItemSlot, and one takes
 * the completed list of slots.
 */
using Invector.EventSystems;
using System.Collections.Generic;

namespace Invector.ItemManager
{
    public delegate void ItemSlotEvent(vItemSlot item);

    public delegate void OnCompleteSlotList(List<vItemSlot> slots);

    public delegate void OnSelectSlot(vItemSlot slot);
    public delegate void OnSubmitSlot(vItemSlot slot);
}
