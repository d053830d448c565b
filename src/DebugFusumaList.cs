/*
 * A MonoBehaviour whose Unity callbacks and OnGUI all have empty bodies, so it performs no work.
 */
using UnityEngine;
using AnimationOrTween;

public class DebugFusumaList : MonoBehaviour {

	#region Unity

	protected void Awake(){ }

	protected void Start() { }

	void Update () {

		// デバッグ
		#region PC制御
		#endregion PC制御
	}

	#endregion Unity


	private void OnGUI() { } // end OnGUI
}
