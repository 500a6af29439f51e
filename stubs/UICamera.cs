// Stand-in for NGUI's UICamera: lastHit is the button that the last press landed on, set by the
// start for a press on a button and cleared for a tap on the game.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static RaycastHit lastHit;
}
