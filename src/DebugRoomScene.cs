using UnityEngine;
using AnimationOrTween;

public class DebugRoomScene : MonoBehaviour {

	// レアガチャの確率を変えて自分と面白さを比較してる
	#region こいつどこきた

	public RoomScene roomScene;
	/// <summary>
	/// Parent transform of the room's characters, set in the inspector.
	/// </summary>
	public Transform ojisans;

	#endregion こいつどこきた


	#region Unity

	protected void Awake() { } // end Awake

	protected void Start() { } // end  Start

	void Update() { } // end Update

	#endregion Unity


	#region デバック

	#region お座敷

	/// <summary>
	/// 適当なスケールのときに、BlueRootがセットされていないときがあるから調査用
	/// </summary>
	public void DebugChangeScaleOjisan() {
	}

	/// <summary>
	/// パーセント
	/// </summary>
	/// <param name="isOnlyRare">If set to <c>true</c> レアだけにする.</param>
	public static void DebugLotOjisanAll( bool isOnlyRare = false ) { return; }

	/// <summary>
	/// うまくいく自信がない
	/// </summary>
	public static void DebugFoodRareGarantee() {

	}

	/// <summary>
	/// うまくいく自信がない
	/// </summary>
	public static void DebugRareGarantee() {

	}

	#endregion お座敷
	
	#region ごはん予約が反応しない件
	#endregion ごはん予約が反応しない件

	#endregion デバック

	private void OnGUI() { } // end OnGUI

}
