// Stand-in for NGUI's UISprite: a sprite's width only; nothing is drawn.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public int width;
}
