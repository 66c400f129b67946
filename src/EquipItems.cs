/*
 * On start, equips each item in itemIDs on this object's InvEquipment, adding that component if
 * needed. Each item gets a random quality and a level within its own range, and then this script
 * removes itself.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			var comp = GetComponent<InvEquipment>();

			if (comp == null)
			{
				comp = gameObject.AddComponent<InvEquipment>();
			}

			// Random.Range with ints excludes the upper bound, so quality is 0 to 11.
			int numberOfQualities = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				var id = itemIDs[i];
				var invItem = InvDatabase.FindByID(id);

				if (invItem != null)
				{
					var gameItem = new InvGameItem(id, invItem);

					gameItem.quality = (InvGameItem.Quality)Random.Range(0, numberOfQualities);
					gameItem.itemLevel = NGUITools.RandomRange(invItem.minItemLevel, invItem.maxItemLevel);
					comp.Equip(gameItem);
				}
				else
				{
					Debug.LogWarning("Can't resolve the item ID of " + id);
				}
			}
		}

		// Removes only this component, and does so even when itemIDs is empty.
		Destroy(this);
	}
}
