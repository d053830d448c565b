using UnityEngine;
using AnimationOrTween;

public class DebugBookScene : MonoBehaviour {

	public BookScene bookScene;

	protected void Awake() { } // end Awake()

	protected void Start() {
	} // end Start()

	void Update() {
		// デバッグ
		if( Input.GetKeyDown( KeyCode.LeftArrow ) ) {
			// Arrow keys turn pages, passing "LEFT" or "RIGHT" as is.
			bookScene.AccessToAnotherPage( "LEFT" );
		}
		// デバッグ
		if( Input.GetKeyDown( KeyCode.RightArrow ) ) {
			bookScene.AccessToAnotherPage( "RIGHT" );
		}
	} // end Update()
	
	private void OnGUI() { } // end OnGUI
}
