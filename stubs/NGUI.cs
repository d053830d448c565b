// Stand-in for the NGUI 2 UI kit (global namespace): widgets, sprites, labels, buttons, panels,
// anchors, grids and the tweeners. Nothing is drawn; the values a real widget would draw are kept
// for the host's `show`, and tweens really move their value over time.
using System.Collections.Generic;
using UnityEngine;

public class BetterList<T>
{
	public T[] buffer = new T[0];
	public int size;
	public void Add(T item)
	{
		if (size == buffer.Length) System.Array.Resize(ref buffer, size * 2 + 4);
		buffer[size++] = item;
	}
	public void Clear() { size = 0; }
}

public static class NGUITools
{
	public static Vector2 screenSize { get { return new Vector2(Screen.width, Screen.height); } }
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
	public static void SetActiveChildren(GameObject go, bool state)
	{
		foreach (Transform child in go.transform) child.gameObject.SetActive(state);
	}
}

public class UIAtlas : MonoBehaviour
{
	public float pixelSize = 1f;
}

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100, height = 100, depth;
	public float alpha { get { return color.a; } set { color.a = value; } }
	public virtual Texture mainTexture { get { return null; } }
	protected Color32 drawingColor { get { return color; } }
	public virtual void MakePixelPerfect() { }
	public virtual void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols) { }
}

public class UISprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled }
	public UIAtlas atlas;
	public string spriteName;
	public Type type;
	public float fillAmount = 1f;
	public bool isValid { get { return atlas != null && !string.IsNullOrEmpty(spriteName); } }
	public Texture texture;
	public override Texture mainTexture { get { return texture; } }
}

public class UISlicedSprite : UISprite
{
	protected Rect mInnerUV, mOuter, mInner;
}

public class UILabel : UIWidget
{
	public string text = "";
}

/// <summary>Shows normalSprite, or disabledSprite when isEnabled is false, on its target.</summary>
public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite, hoverSprite, pressedSprite, disabledSprite;
	bool _isEnabled = true;
	public bool isEnabled
	{
		get { return _isEnabled; }
		set
		{
			_isEnabled = value;
			Collider c = collider;
			if (c != null) c.enabled = value;
			if (target != null) target.spriteName = value ? normalSprite : (disabledSprite ?? normalSprite);
		}
	}
}

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange;
	public float alpha = 1f;
}

public class UIAnchor : MonoBehaviour
{
	public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }
	public Side side = Side.Center;
}

public class UIDraggablePanel : MonoBehaviour
{
	public Vector3 scale = new Vector3(1, 0, 0);
	/// <summary>A drag moves the panel along the axes of scale.</summary>
	void OnDrag(Vector2 delta) { transform.localPosition += Vector3.Scale(new Vector3(delta.x, delta.y, 0), scale); }
}

/// <summary>Lays its active children in a row cellWidth apart.</summary>
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public void Reposition()
	{
		int i = 0;
		foreach (Transform t in transform)
		{
			if (!t.gameObject.activeSelf) continue;
			t.localPosition = new Vector3(cellWidth * i, 0, t.localPosition.z);
			i++;
		}
	}
}

public class UICenterOnChild : MonoBehaviour
{
	public SpringPanel.OnFinished onFinished;
}

public class UISlider : MonoBehaviour
{
	public float sliderValue = 1f;
}

/// <summary>Springs its object's local position to the target, then calls onFinished.</summary>
public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();
	public Vector3 target;
	public float strength = 10f;
	public OnFinished onFinished;

	void Update()
	{
		Vector3 before = transform.localPosition;
		transform.localPosition = Vector3.Lerp(before, target, Mathf.Min(1f, strength * Time.deltaTime));
		if (Vector3.Distance(transform.localPosition, target) < 0.5f)
		{
			transform.localPosition = target;
			enabled = false;
			if (onFinished != null) onFinished();
		}
	}

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}

/// <summary>
/// Moves its value from the start over duration seconds (after delay) while enabled, then calls
/// onFinished and disables itself.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public delegate void OnFinished(UITweener tween);
	public enum Style { Once, Loop, PingPong }
	public Style style;
	public float delay, duration = 1f;
	public bool ignoreTimeScale = true;
	public OnFinished onFinished;
	float _factor, _started = -1f;
	bool _forward = true;

	void OnEnable() { _started = -1f; }

	void Update()
	{
		if (_started < 0f) _started = Time.time + delay;
		if (Time.time < _started) return;
		float step = duration <= 0f ? 1f : Time.deltaTime / duration;
		_factor = Mathf.Clamp01(_factor + (_forward ? step : -step));
		Sample(_factor, false);
		if (style == Style.Once && (_forward ? _factor >= 1f : _factor <= 0f))
		{
			enabled = false;
			if (onFinished != null) onFinished(this);
		}
		else if (style != Style.Once && (_factor >= 1f || _factor <= 0f))
		{
			if (style == Style.PingPong) _forward = !_forward; else _factor = 0f;
		}
	}

	public void Sample(float factor, bool isFinished) { OnUpdate(factor, isFinished); }
	protected abstract void OnUpdate(float factor, bool isFinished);

	public void Play(bool forward)
	{
		_forward = forward;
		_started = -1f;
		enabled = true;
	}
	public void Reset() { _factor = _forward ? 0f : 1f; Sample(_factor, false); }

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>() ?? go.AddComponent<T>();
		comp.duration = duration;
		comp._factor = 0f;
		comp._forward = true;
		comp.style = Style.Once;
		comp.onFinished = null;
		comp.enabled = true;
		comp._started = -1f;
		return comp;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	public Vector3 position { get { return transform.localPosition; } set { transform.localPosition = value; } }
	protected override void OnUpdate(float factor, bool isFinished) { position = from + (to - from) * factor; }
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = Begin<TweenPosition>(go, duration);
		comp.from = comp.position;
		comp.to = pos;
		if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
		return comp;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	public Vector3 scale { get { return transform.localScale; } set { transform.localScale = value; } }
	protected override void OnUpdate(float factor, bool isFinished) { scale = from + (to - from) * factor; }
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = Begin<TweenScale>(go, duration);
		comp.from = comp.scale;
		comp.to = scale;
		if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
		return comp;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	protected override void OnUpdate(float factor, bool isFinished)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.alpha = Mathf.Lerp(from, to, factor);
	}
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = Begin<TweenAlpha>(go, duration);
		UIWidget w = go.GetComponent<UIWidget>();
		comp.from = w != null ? w.alpha : 1f;
		comp.to = alpha;
		return comp;
	}
}
