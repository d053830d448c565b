using UnityEngine;

/// <summary>
/// Small GameObject helpers.
/// </summary>
public class Tools
{
	/// <summary>
	/// Activates the object, and with isChildren all the objects under it too.
	/// </summary>
	public static void Activate(GameObject go, bool isChildren)
	{
		go.SetActive(true);
		if (!isChildren)
			return;
		foreach (Transform child in go.transform)
			Activate(child.gameObject, true);
	}
}
