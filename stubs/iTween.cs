// Stand-in for iTween: moveTo slides an object's position to x, y (z kept) over time, on unscaled
// frame time, so that menus move while the game is paused.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from;
	Vector3 to;
	float duration;
	float elapsed;

	public static void moveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = new Vector3((float)args["x"], (float)args["y"], tween.from.z);
		tween.duration = (float)args["time"];
		tween.elapsed = 0;
	}

	void Update()
	{
		if (elapsed < duration) {
			elapsed += Time.unscaledDeltaTime;
			transform.position = from + (to - from) * Mathf.Clamp(elapsed / duration, 0f, 1f);
		}
	}
}
