using UnityEngine;
using System;

/// <summary>
/// Helpers that start the tween components on an object (AlphaTween, FilledFillAmountTween).
/// </summary>
public class Tweener
{
	/// <summary>
	/// Activates the object, hands its tween to setup, plays it and, when it ends, runs onFinished
	/// (and deactivates the object when isActive is false). isIgnoreTimeScale is kept by the tween.
	/// </summary>
	public static void ActivateTween(GameObject go, bool isActive, MonoBehaviour owner, bool isIgnoreTimeScale,
		Action<UITweener> setup, Action onFinished = null)
	{
		go.SetActive(true);
		UITweener tween = go.GetComponent<UITweener>();
		if (tween == null)
		{
			setup(null);
			if (onFinished != null) onFinished();
			return;
		}
		tween.ignoreTimeScale = isIgnoreTimeScale;
		setup(tween);
		tween.onFinished = (t) => {
			if (!isActive) go.SetActive(false);
			if (onFinished != null) onFinished();
		};
	}

	/// <summary>
	/// Sets the tween's range and plays it from the start; onFinished replaces its callback when set.
	/// </summary>
	public static void SetTweenFromTo(UITweener tween, float from, float to, bool isIgnoreTimeScale, Action onFinished)
	{
		if (tween == null)
			return;
		FloatTween floatTween = tween as FloatTween;
		floatTween.from = from;
		floatTween.to = to;
		tween.ignoreTimeScale = isIgnoreTimeScale;
		if (onFinished != null)
			tween.onFinished = (t) => onFinished();
		tween.Play(true);
		tween.Reset();
	}
}

/// <summary>
/// A tween of one float value from from to to.
/// </summary>
public abstract class FloatTween : UITweener
{
	public float from;
	public float to = 1f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		SetValue(Mathf.Lerp(from, to, factor));
	}

	protected abstract void SetValue(float value);
}

/// <summary>
/// Tweens the alpha of the widget on its object.
/// </summary>
public class AlphaTween : FloatTween
{
	protected override void SetValue(float value)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.alpha = value;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) panel.alpha = value;
	}
}

/// <summary>
/// Tweens the fillAmount of the sprite on its object.
/// </summary>
public class FilledFillAmountTween : FloatTween
{
	protected override void SetValue(float value)
	{
		GetComponent<UISprite>().fillAmount = value;
	}
}
