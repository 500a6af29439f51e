// Stand-in for NGUI's NGUITools: AddChild.
using UnityEngine;

public static class NGUITools
{
	// A copy of the prefab under parent, at local position zero.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.layer = parent.layer;
		return go;
	}
}
