/*
 * Keeps one static ball-bounce counter, zero at start, shared across scripts.
 */
using UnityEngine;

public class WallTrigger : MonoBehaviour {

	public static int ballBounceCount = 0;
}
