// Stand-in for NGUI's UILabel: its text only; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}
