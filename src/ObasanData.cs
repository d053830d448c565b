using UnityEngine;

/// <summary>
/// おばさんのマスターデータ。An obasan's ID is the ID of the ojisan she comes out over, less 3
/// (RoomScene.GenerateObasan, OjisanBehaviour.OffObasan), and her entry in DataManager.catchDataList
/// is `(ObasanID)ojisanID - ObasanID.Obasan_9`: Obasan_9 is 1 - MaxOjisanID, so the obasans' entries,
/// one for each ojisan she can come out over, follow the MaxOjisanID ojisans'.
/// </summary>
public class ObasanData {

	public enum ObasanID {
		Obasan_1 = -7 - AppConst.MaxOjisanID, Obasan_2, Obasan_3, Obasan_4, Obasan_5, Obasan_6, Obasan_7, Obasan_8,
		Obasan_9, Obasan_10, Obasan_11, Obasan_12, Obasan_13, Obasan_14, Obasan_15, Obasan_16,
		Obasan_17, Obasan_18, Obasan_19, Obasan_20, Obasan_21, Obasan_22, Obasan_23, Obasan_24,
	}

	/// <summary>
	/// The obasan's index in DataManager.catchDataList (MaxOjisanID..2 * MaxOjisanID - 1).
	/// </summary>
	public static int Index( ObasanID obasanID ) {
		return obasanID + 3 - ObasanID.Obasan_9;
	} // end Index
}
