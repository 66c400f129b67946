/*
 * On click, equips a random item from the first database in InvDatabase.list, with random quality
 * and level. It does nothing without equipment or when that database has no items.
 */
using UnityEngine;

/// <summary>
/// Example script showing how to equip a random item.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		var db = InvDatabase.list[0];
		var items = db.items;

		if (items.Count == 0) return;

		int numberOfQualities = 12;
		var idx = Random.Range(0, items.Count);
		var invItem = items[idx];
		// The list index stands in as the item ID. Random.Range keeps idx within 0 to Count-1.
		var gameItem = new InvGameItem(idx, invItem);
		gameItem.quality = (InvGameItem.Quality)Random.Range(0, numberOfQualities);
		gameItem.itemLevel = NGUITools.RandomRange(invItem.minItemLevel, invItem.maxItemLevel);
		equipment.Equip(gameItem);
	}
}
