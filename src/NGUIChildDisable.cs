using UnityEngine;

/// <summary>
/// Turns the colliders of all children off and on, so the UI below cannot be tapped.
/// </summary>
public class NGUIChildDisable : MonoBehaviour
{
	public void SetDisable(bool isDisable)
	{
		foreach (Collider col in GetComponentsInChildren<Collider>(true))
			col.enabled = !isDisable;
	}
}
