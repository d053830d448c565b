using UnityEngine;
using System.Collections;

/// <summary>
/// AppManager's state and the fade around scene loads.
/// </summary>
public partial class AppManager : MonoBehaviour
{
	public enum State
	{
		Start,				// 通常
		CaughtPurify,		// おじさん捕獲・浄化中
		CaughtExitFirst,	// おじさん捕獲・退場1
		CaughtExitSecond,	// おじさん捕獲・退場2
	}

	public static AppManager Instance { get { return _instance; } }

	public State state = State.Start;

	// 画面サイズ（Startで取得）
	public float width;
	public float height;

	// BGMの設定ボタン
	public ToggleButton toggleBgmButton;

	/// <summary>
	/// Fades out, waits for the scene being loaded, initializes it, runs the action and fades in.
	/// </summary>
	IEnumerator CoroutineFadeOutAndIn(System.Action action = null)
	{
		// フェードアウト
		yield return new WaitForSeconds(DurationFadeOutLoad);

		// 読み込み待ち
		while (_loadOperation != null && !_loadOperation.isDone)
			yield return new WaitForSeconds(WaitLoadPostProcessLoop);

		AppScene.CurrentScene = AppScene.FromName(Application.loadedLevelName);
		InitializeLoad();

		if (action != null)
			action();

		yield return new WaitForSeconds(WaitLoadedFadeIn);

		// フェードイン
		yield return new WaitForSeconds(DurationFadeInLoad);

		_loadOperation = null;
	}
}
