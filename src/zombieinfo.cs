/*
 * Holds two per-object settings, zombieMoveTime and isFanqi, for other scripts.
 */
using UnityEngine;

public class zombieinfo : MonoBehaviour {
	//走到出怪点的时间
	public float zombieMoveTime = 1.5f;
	//是否翻起来出现
	public bool isFanqi;
}
