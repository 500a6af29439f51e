// Stand-in for NGUI's AnimatedAlpha: the alpha value only.
using UnityEngine;

public class AnimatedAlpha : MonoBehaviour
{
	public float alpha = 1f;
}
