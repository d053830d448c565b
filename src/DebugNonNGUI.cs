using UnityEngine;
using AnimationOrTween;

public class DebugNonNGUI : MonoBehaviour {

	#region Unity

	protected void Awake() { } // end Awake()

	protected void Start() { } // end Start()

	void Update() {
	} // end Update()

	#endregion Unity


	/// <summary>
	/// OnGUI can run several times per frame, once for each GUI event.
	/// </summary>
	private void OnGUI() {

	}
}
