using UnityEngine;

/// <summary>
/// Helper script that equips the specified items on start. Simply place this script on any game object and specify
/// list of item IDs in the inspector window. This is useful if you want to use the inventory system for equipping characters.
/// For example: you create a player instance that has an InvEquipment script and a script that equips the starter items,
/// starting the player with all of the items specified by this script.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// List of items that will be equipped on start.
	/// </summary>

	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			// Adds the equipment component if it is missing, so the items always have a target.
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			int maxQuality = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem bi = InvDatabase.FindByID(id);

				if (bi != null)
				{
					InvGameItem item = new InvGameItem(id, bi);
					// Integer Range excludes 12, so quality is 0 to 11. The Quality enum must
					// cover that range.
					item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
					item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}
		// Only this helper is removed, even when the list is empty; the equipment component stays.
		Destroy(this);
	}
}
