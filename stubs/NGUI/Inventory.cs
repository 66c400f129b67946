// A stand-in for the part of NGUI's inventory example that the game's inventory scripts use (NGUI
// is a paid package that no registry serves): items, their databases, equipment, storage, slots.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class InvBaseItem {
	public enum Slot { None, Weapon, Shield, Body, Head }
	
	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	// The model that InvAttachmentPoint puts on the character.
	public GameObject attachment;
}

public class InvGameItem {
	public enum Quality { Broken, Worn, Plain, Sturdy, Fine, Honed, Superior, Rare, Enchanted, Heroic, Epic, Legendary }
	
	public int id;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Plain;
	public int itemLevel = 1;
	
	public InvGameItem(int id, InvBaseItem baseItem) {
		this.id = id;
		this.baseItem = baseItem;
	}
	
	public string name { get { return quality + " " + baseItem.name + " (level " + itemLevel + ")"; } }
}

public class InvDatabase : MonoBehaviour {
	public List<InvBaseItem> items = new List<InvBaseItem>();
	
	// The databases in the scene.
	public static List<InvDatabase> list {
		get {
			var found = new List<InvDatabase>();
			foreach(Object db in FindObjectsOfType(typeof(InvDatabase))) found.Add((InvDatabase)db);
			return found;
		}
	}
	
	public static InvBaseItem FindByID(int id) {
		foreach(InvDatabase db in list)
			foreach(InvBaseItem item in db.items)
				if(item.id == id) return item;
		return null;
	}
}

public class InvEquipment : MonoBehaviour {
	Dictionary<InvBaseItem.Slot, InvGameItem> equipped = new Dictionary<InvBaseItem.Slot, InvGameItem>();
	
	public InvGameItem Equip(InvGameItem item) {
		return item == null ? null : Replace(item.baseItem.slot, item);
	}
	
	public InvGameItem GetItem(InvBaseItem.Slot slot) {
		InvGameItem item;
		equipped.TryGetValue(slot, out item);
		return item;
	}
	
	/// <summary>
	/// Puts the item in its slot and its model on the attachment points of that slot, and gives
	/// back what was there; an item of another slot is given back unequipped.
	/// </summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item) {
		if(item != null && item.baseItem.slot != slot) return item;
		
		InvGameItem previous = GetItem(slot);
		equipped[slot] = item;
		
		foreach(InvAttachmentPoint point in GetComponentsInChildren<InvAttachmentPoint>())
			if(point.slot == slot) point.Attach(item != null ? item.baseItem.attachment : null);
		return previous;
	}
}

public class UIItemStorage : MonoBehaviour {
	public int maxItemCount = 8;
	List<InvGameItem> items = new List<InvGameItem>();
	
	public InvGameItem GetItem(int slot) {
		return slot >= 0 && slot < items.Count ? items[slot] : null;
	}
	
	public InvGameItem Replace(int slot, InvGameItem item) {
		if(slot < 0 || slot >= maxItemCount) return item;
		while(items.Count <= slot) items.Add(null);
		
		InvGameItem previous = items[slot];
		items[slot] = item;
		return previous;
	}
}

/// <summary>
/// A slot that shows the item it observes on its label; a click swaps the item that the pointer
/// carries with the slot's.
/// </summary>
public abstract class UIItemSlot : MonoBehaviour {
	public TextMesh label;
	
	public static InvGameItem carriedItem;
	
	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);
	
	void OnClick () {
		carriedItem = Replace(carriedItem);
	}
	
	void Update () {
		InvGameItem item = observedItem;
		if(label != null) label.text = item != null ? item.name : "";
	}
}

public static class NGUITools {
	// Both ends included.
	public static int RandomRange(int min, int max) {
		return min >= max ? min : Random.Range(min, max + 1);
	}
}

// The part of NGUI's UICamera that the examples wait for: on this object's camera, it sends
// OnClick to the object that a touch begins and ends on.
public class UICamera : MonoBehaviour {
	GameObject pressed;
	
	void Update () {
		if(Input.touchCount == 0) return;
		
		Touch touch = Input.GetTouch(0);
		RaycastHit hit;
		GameObject under = Physics.Raycast(camera.ScreenPointToRay(touch.position), out hit) ? hit.collider.gameObject : null;
		
		if(touch.phase == TouchPhase.Began) {
			pressed = under;
		} else if(touch.phase == TouchPhase.Ended && under != null && under == pressed) {
			under.SendMessage("OnClick");
		}
	}
}
