// Stand-in for NGUI's TweenTransform: moves an object to a target's position over a duration,
// on unscaled frame time as NGUI's tweens do.
using UnityEngine;

public class TweenTransform : MonoBehaviour
{
	Vector3 from;
	Transform to;
	float duration;
	float elapsed;

	public static TweenTransform Begin(GameObject go, float duration, Transform to)
	{
		TweenTransform tween = go.GetComponent<TweenTransform>() ?? go.AddComponent<TweenTransform>();
		tween.from = go.transform.position;
		tween.to = to;
		tween.duration = duration;
		tween.elapsed = 0;
		return tween;
	}

	void Update()
	{
		if (to != null && elapsed < duration) {
			elapsed += Time.unscaledDeltaTime;
			transform.position = from + (to.position - from) * Mathf.Clamp(elapsed / duration, 0f, 1f);
		}
	}
}
