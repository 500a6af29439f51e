// Stand-in for NGUI's UI2DSprite; nothing is drawn.
using UnityEngine;

public class UI2DSprite : MonoBehaviour
{
}
