using UnityEngine;

/// <summary>
/// Item slot specifies which equipment slot item belongs to.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
    public InvEquipment equipment;
    public InvBaseItem.Slot slot;

    protected override InvGameItem observedItem
    {
        get { return equipment != null ? equipment.GetItem(slot) : null; }
    }

    protected override InvGameItem Replace(InvGameItem item)
    {
        // With no equipment the item is handed back unchanged, so the slot holds nothing.
        return equipment != null ? equipment.Replace(slot, item) : item;
    }
}
