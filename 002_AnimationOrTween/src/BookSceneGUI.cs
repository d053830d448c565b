using UnityEngine;

/// <summary>
/// The book scene's buttons.
/// </summary>
public class BookSceneGUI : MonoBehaviour {
}
