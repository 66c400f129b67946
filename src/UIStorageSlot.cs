using UnityEngine;

/// <summary>
/// Item slot specifies which storage slot item belongs to.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
    public UIItemStorage storage;
    public int slot;

    protected override InvGameItem observedItem
    {
        get { return storage != null ? storage.GetItem(slot) : null; }
    }

    protected override InvGameItem Replace(InvGameItem item)
    {
        // Without storage the item comes straight back and the slot stays empty.
        return storage != null ? storage.Replace(slot, item) : item;
    }
}
