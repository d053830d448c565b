/*
 * Holds a swf path, enums for light effects and the protagonist's poses, and a helper that sets a
 * MovieClipBehaviour's enabled flag. TutorialManager passes Shaku names to GotoAndPlay, so they
 * must match labels in the movie.
 */
using UnityEngine;

public class MovieClipBehaviourUtil {

	#region パス定数
	
	// Shaku
	public const string SwfPathShaku = "SwfResources/Tutorial/shaku_yumiko.swf";
	
	#endregion パス定数

	#region methods

	public static void ChangeActive( ref MovieClipBehaviour behaviour, bool isActive ) {
		behaviour.enabled = isActive;
	}

	#endregion methods
	
	#region property
	
	#endregion property


	#region 主人公シャク

	// ライトエフェクト
	public enum Light {
		Blue,
		Yellow,
		White,
		ComboOne,
		ComboTwo,
		ComboThree,
	}
	
	// 主人公の立ち絵
	public enum Shaku {
		Default,	// デフォルト
		Speak,		// しゃべる
		Wink,		// ウィンクする
		WinkSpeak,	// ウィンクしてしゃべる
	}

	#endregion 主人公シャク
}
