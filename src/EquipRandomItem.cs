/*
 * On click, picks a random item from the first database, gives it a random quality and level, and
 * equips it, passing the list index as its ID.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		var db = InvDatabase.list[0].items;
		if (db.Count == 0) return;
		int maxQuality = 12;
		
		int index = Random.Range(0, db.Count);
		InvBaseItem bi = db[index];
		InvGameItem item = new InvGameItem(index, bi);
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
		equipment.Equip(item);
	}
}
