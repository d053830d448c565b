using UnityEngine;

/// <summary>
/// ラブパワー（ハッピーポイント）とキャッチポイント。These statics are the only copy of the two
/// point values; DataManager saves and loads them.
/// </summary>
public class LuvPowerManager {

	public static int happyPoint;
	public static int points;
	public static bool isHidden;

	// ゲージを隠す（ゲージのオブジェクトはこのプロジェクトにない）
	public static void Hide() {
		isHidden = true;
	} // end Hide
}
