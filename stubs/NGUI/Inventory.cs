// Replacement for NGUI's inventory example (not served by any package registry), written from its
// callers here: EquipItems, EquipRandomItem and UIEquipmentSlot.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem {
	public enum Slot { None, Weapon, Shield, Body }

	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

public class InvGameItem {
	// Twelve grades, so every value from 0 to 11 names one.
	public enum Quality { Broken, Poor, Worn, Plain, Sturdy, Fine, Polished, Superior, Rare, Enchanted, Epic, Legendary }

	public readonly int id;
	public readonly InvBaseItem baseItem;
	public int itemLevel = 1;
	public Quality quality = Quality.Plain;

	public InvGameItem(int id, InvBaseItem baseItem) {
		this.id = id;
		this.baseItem = baseItem;
	}
}

public class InvDatabase : MonoBehaviour {
	// The databases in the scene, registered when they wake.
	public static List<InvDatabase> list = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	void Awake() { list.Add(this); }

	void OnDestroy() { list.Remove(this); }

	public static InvBaseItem FindByID(int id) {
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item.id == id) return item;
		return null;
	}
}

public class InvEquipment : MonoBehaviour {
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	// Puts the item into its own slot and returns the one it replaced.
	public InvGameItem Equip(InvGameItem item) {
		return Replace(item.baseItem.slot, item);
	}

	// An item of another slot comes back unchanged; null empties the slot.
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item) {
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem previous = GetItem(slot);
		items[slot] = item;
		return previous;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot) {
		InvGameItem item;
		items.TryGetValue(slot, out item);
		return item;
	}
}
