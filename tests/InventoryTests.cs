/*
 * Checks the inventory scripts against a database built in each test: equipping starter items by
 * ID, equipping a random item on a click, and an equipment slot that shows its item and swaps it
 * with the held one. The three base items are static and shared by every test, and the assertions
 * compare them by reference, so a test that changed one of their fields would change it for the
 * others too.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class InventoryTests : Host {
	static readonly InvBaseItem sword = new InvBaseItem { id = 1, name = "Sword", slot = InvBaseItem.Slot.Weapon, minItemLevel = 5, maxItemLevel = 10 };
	static readonly InvBaseItem axe = new InvBaseItem { id = 2, name = "Axe", slot = InvBaseItem.Slot.Weapon };
	static readonly InvBaseItem shield = new InvBaseItem { id = 3, name = "Shield", slot = InvBaseItem.Slot.Shield };

	/// <summary>
	/// Items are added while the database object is inactive, so it wakes already holding them;
	/// items added later, as the random-item test does, are still seen on the next click.
	/// </summary>
	static InvDatabase Database(params InvBaseItem[] items) {
		var go = Make("Database");
		var db = go.AddComponent<InvDatabase>();
		db.items.AddRange(items);
		go.SetActive(true);
		return db;
	}

	[Fact]
	public void StarterItemsAreEquippedAndTheHelperRemovesItself() {
		Database(sword, shield);
		var player = Make("Player");
		var starter = player.AddComponent<EquipItems>();
		// ID 99 is in no database, so it is logged and skipped while IDs 1 and 3 are still
		// equipped, and after its frame the helper is gone from the player.
		starter.itemIDs = new int[] { 1, 3, 99 };
		player.SetActive(true);
		// Console output is captured around the frame so the logged message can be checked; the
		// finally restores it even when the frame throws.
		var console = System.Console.Out;
		var log = new StringWriter();
		System.Console.SetOut(log);
		try { Frames(1); } finally { System.Console.SetOut(console); }

		var equipment = player.GetComponent<InvEquipment>();
		var weapon = equipment.GetItem(InvBaseItem.Slot.Weapon);
		Assert.Same(sword, weapon.baseItem);
		Assert.InRange(weapon.itemLevel, 5, 10);
		Assert.InRange((int)weapon.quality, 0, 11);
		Assert.Same(shield, equipment.GetItem(InvBaseItem.Slot.Shield).baseItem);
		Assert.Contains("Can't resolve the item ID of 99", log.ToString());
		Assert.Null(player.GetComponent<EquipItems>());
	}

	[Fact]
	public void RandomItemComesFromTheFirstDatabase() {
		var db = Database();
		var button = Make("Button");
		var random = button.AddComponent<EquipRandomItem>();
		button.SetActive(true);
		// The first click comes before any equipment is set and must pass without effect; the
		// second finds the database empty and equips nothing.
		button.SendMessage("OnClick");
		random.equipment = Make("Player").AddComponent<InvEquipment>();
		button.SendMessage("OnClick");
		Assert.Null(random.equipment.GetItem(InvBaseItem.Slot.Weapon));

		db.items.Add(axe);
		button.SendMessage("OnClick");
		Assert.Same(axe, random.equipment.GetItem(InvBaseItem.Slot.Weapon).baseItem);
	}

	[Fact]
	public void EquipmentSlotShowsAndSwapsTheHeldItem() {
		var equipment = Make("Player").AddComponent<InvEquipment>();
		var worn = new InvGameItem(1, sword);
		equipment.Equip(worn);
		var go = Make("Slot");
		var slot = go.AddComponent<UIEquipmentSlot>();
		slot.equipment = equipment;
		slot.slot = InvBaseItem.Slot.Weapon;
		slot.label = Child<UILabel>(go);
		go.SetActive(true);
		Frames(1);
		Assert.Equal("Sword", slot.label.text);

		var held = new InvGameItem(2, axe);
		UIItemSlot.heldItem = held;
		// A click with an item in hand puts the held axe into the weapon slot and hands back the
		// sword that was worn.
		go.SendMessage("OnClick");
		Assert.Same(held, equipment.GetItem(InvBaseItem.Slot.Weapon));
		Assert.Same(worn, UIItemSlot.heldItem);

		var other = new InvGameItem(3, shield);
		UIItemSlot.heldItem = other;
		// The shield does not fit the weapon slot, so the hand keeps it.
		go.SendMessage("OnClick");
		Assert.Same(other, UIItemSlot.heldItem);
		slot.equipment = null;
		// With no equipment the click changes nothing, and the next frame leaves the label empty.
		go.SendMessage("OnClick");
		Assert.Same(other, UIItemSlot.heldItem);
		Frames(1);
		Assert.Equal(string.Empty, slot.label.text);
	}
}
