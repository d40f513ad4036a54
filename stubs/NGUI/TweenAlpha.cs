// Stand-in for the NGUI plugin: moves a widget's alpha over time.
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
	float from;
	float to;
	float duration;
	float elapsed;
	UIWidget widget;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = go.GetComponent<TweenAlpha>();
		if(tween == null)
		{
			tween = go.AddComponent<TweenAlpha>();
		}
		tween.widget = go.GetComponent<UIWidget>();
		tween.from = tween.widget != null ? tween.widget.alpha : 0f;
		tween.to = alpha;
		tween.duration = duration;
		tween.elapsed = 0f;
		tween.enabled = true;
		return tween;
	}

	void Update()
	{
		// Uses scaled time here; NGUI tweens ignore the time scale by default.
		elapsed += Time.deltaTime;
		float t = elapsed < duration ? elapsed / duration : 1f;
		if(widget != null)
		{
			widget.alpha = from + (to - from) * t;
		}
		if(t >= 1f)
		{
			enabled = false;
		}
	}
}
