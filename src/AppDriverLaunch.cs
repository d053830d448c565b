/*
 * Registers this component in a static field on Awake and, on every Update frame while the static
 * isStart flag is set, starts a WaitStart coroutine that only waits TimeWaitStart seconds. Pausing
 * the application clears the flag, and quitting sets it again.
 */
using UnityEngine;
using System.Collections;
using AnimationOrTween;

public class AppDriverLaunch : MonoBehaviour {

	public const float TimeWaitStart = 3f; // スタートボタンへの疾走 n 秒待てば起動

	private static AppDriverLaunch _instance;
	private static bool isStart;

	#region ペアレンタルコントロール
	#endregion ペアレンタルコントロール

	#region Unity(AppDriverLaunch)

	private void Awake() {
		// インスタンス作成
		_instance = this.GetComponentInChildren<AppDriverLaunch>();

		isStart = true;
	}

	private void Update() {
		if( isStart ) {
			StartCoroutine( WaitStart() );
		}
	}

	private void OnApplicationQuit() {
		isStart = true;
	}

	private void OnApplicationPause( bool pauseStatus ) {
		isStart = false;
	}

	#endregion Unity(AppDriverLaunch)

	#region アプリ広告 API
	#endregion アプリ広告 API

	// 制御メソッド
	#region 制御メソッド(AppDriverLaunch)

	public static void Stop(){ return; }

	IEnumerator WaitStart() {
		yield return new WaitForSeconds( TimeWaitStart );
	}

	#endregion 制御メソッド(AppDriverLaunch)
}
