using UnityEngine;

/// <summary>
/// An on/off button: keeps its state and shows the matching sprite on its target.
/// </summary>
public class ToggleButton : MonoBehaviour
{
	public bool isOn;
	public UISprite target;
	public string spriteOn;
	public string spriteOff;

	/// <summary>
	/// isRedisplay also redraws the target sprite.
	/// </summary>
	public void Set(bool isOn, bool isRedisplay)
	{
		this.isOn = isOn;
		if (isRedisplay && target != null)
			target.spriteName = isOn ? spriteOn : spriteOff;
	}
}
