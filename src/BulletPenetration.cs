/*
 * Holds a public integer penetration value, which defaults to one.
 */
using UnityEngine;

public class BulletPenetration : MonoBehaviour {
	public int penetrateValue = 1;
}
