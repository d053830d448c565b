using UnityEngine;

/// <summary>
/// 捕獲数と図鑑フラグ。DataManager.catchDataList holds one per ojisan (index ojisanID - 1)
/// followed by one per obasan (index ObasanData.Index).
/// </summary>
public class CatchData {

	public int count;
	public bool isUnlocked;	// 図鑑に載っている
	public bool isNew;		// 図鑑で未確認

	/// <summary>
	/// Opens the book entry; the first time it is also marked new.
	/// </summary>
	public void Unlock() {
		if( isUnlocked ) return;
		isUnlocked = true;
		isNew = true;
	} // end Unlock
}
