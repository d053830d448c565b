using UnityEngine;

/// <summary>
/// おばさんのマスターデータ。
/// Obasan_9 is 1, so OjisanBehaviour.OffObasan's `(ObasanID)ojisanID - ObasanID.Obasan_9` is
/// ojisanID - 1, the ojisan's own index in DataManager.catchDataList, valid for every ID 1..54.
/// </summary>
public class ObasanData {

	public enum ObasanID {
		Obasan_1 = -7, Obasan_2, Obasan_3, Obasan_4, Obasan_5, Obasan_6, Obasan_7, Obasan_8,
		Obasan_9, Obasan_10, Obasan_11, Obasan_12, Obasan_13, Obasan_14, Obasan_15, Obasan_16,
		Obasan_17, Obasan_18, Obasan_19, Obasan_20, Obasan_21, Obasan_22, Obasan_23, Obasan_24,
	}

	// 名前・ObasanID順
	public static readonly string[] Names = {
		"おばさん1", "おばさん2", "おばさん3", "おばさん4", "おばさん5", "おばさん6",
		"おばさん7", "おばさん8", "おばさん9", "おばさん10", "おばさん11", "おばさん12",
		"おばさん13", "おばさん14", "おばさん15", "おばさん16", "おばさん17", "おばさん18",
		"おばさん19", "おばさん20", "おばさん21", "おばさん22", "おばさん23", "おばさん24",
	};

	/// <summary>
	/// 0..MaxObasan-1, or -1 for a value outside the enum.
	/// </summary>
	public static int Index( ObasanID obasanID ) {
		int index = obasanID - ObasanID.Obasan_1;
		return ( index >= 0 && index < AppConst.MaxObasan ) ? index : -1;
	} // end Index

	public static string GetName( ObasanID obasanID ) {
		int index = Index( obasanID );
		return index < 0 ? "" : Names[index];
	} // end GetName
}
