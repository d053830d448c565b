using UnityEngine;

/// <summary>
/// Marks a placeholder object of a prefab, with the size it takes (AppManager.LoadPrefabMarker).
/// </summary>
public class PrefabMarker : MonoBehaviour
{
	public string PrefabPath;
	public int Width = 1;
	public int Height = 1;
}
