// Replacement for the NGUI widgets that the scripts use (NGUI is not served by any package
// registry), written from their callers here: only the members they call, holding what a widget
// shows, since nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = string.Empty;
}

public class UISprite : MonoBehaviour {
	public string spriteName = string.Empty;
	public float alpha = 1f;
}

public class UISlider : MonoBehaviour {
	public float value;
}

// The two ends that the tween runs between; Launcher sets them for the serve arrow.
public class TweenPosition : MonoBehaviour {
	public Vector3 from, to;
}

public static class NGUITools {
	// Both ends included.
	public static int RandomRange(int min, int max) {
		return Random.Range(min, max + 1);
	}
}

// A slot that shows an item and swaps it with the one item held, like one cursor for all slots:
// a click with nothing held picks the slot's item up, a click with an item drops it in and picks
// up what was there.
public abstract class UIItemSlot : MonoBehaviour {
	public static InvGameItem heldItem;
	public UILabel label;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick() {
		heldItem = Replace(heldItem);
	}

	void Update() {
		InvGameItem item = observedItem;
		if (label != null) label.text = (item != null) ? item.baseItem.name : string.Empty;
	}
}
