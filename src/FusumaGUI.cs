using UnityEngine;
using AnimationOrTween;

/// <summary>
/// Sliding doors in the room. isDragFusumaRight is static and shared by every instance.
/// </summary>
public class FusumaGUI : MonoBehaviour {

	private static bool isDragFusumaRight;

	public bool isFusumaRight;

	// シーンが管理する
	public RoomScene roomScene;

	public Transform fusumaLeft;
	public Transform fusumaRight;

	// 説明線
	// ごはん・おかわり
	//		磁石のようにくっつく
	// 
	//		磁石のようにくっつく
	//		取得時間・小が〇分
	//		取得時間・中が〇分
	//		取得時間・大が〇分
	//
	// fusumaLeft.xで-110に移動する時は、ふすまは広がる
	// fusumaRight.xで、105に移動するときは広がる

	// fusumaLeft
	//		window要素
	//		isMove - Event(ebi)

	// メンバ変数
	public UIPanel panelFusumaLeft;		// UIPanel左ふすま要素です。
	public UIPanel panelFusumaRight;

	public float fusumaOpenPercentage;	// ふすまが開いている割合です
	/// <summary>
	/// Together with the existing notes: -110 on the left and 105 on the right are the open
	/// positions.
	/// </summary>
	public float fusumaOpenX;			// ふすまが開いたときのフスマのx軸の座標です

	#region Unity

	protected void Awake() {
	}

	protected void Start() {
	}

	void Update (){
	}

	#endregion Unity

	#region NGUI制御

	/// <summary>
	/// A ジェスチャー
	/// ドラッグしたときイベントハンドラ
	/// </summary>
	/// <param name="delta">Delta.</param>
	public void OnDrag (Vector2 delta){
		isDragFusumaRight = isFusumaRight;

		// 引いた襖の開き具合（閉じた0からfusumaOpenXまで）に、両方の襖を合わせる
		Transform fusuma = isDragFusumaRight ? fusumaRight : fusumaLeft;
		fusumaOpenPercentage = Mathf.Clamp((fusuma.localPosition.x + delta.x) / fusumaOpenX * 100f, 0f, 100f);
		foreach (Transform t in new Transform[] { fusumaLeft, fusumaRight }) {
			FusumaGUI fusumaGUI = t.GetComponent<FusumaGUI>();
			fusumaGUI.fusumaOpenPercentage = fusumaOpenPercentage;
			t.localPosition = new Vector3(fusumaGUI.fusumaOpenX * fusumaOpenPercentage / 100f, t.localPosition.y, t.localPosition.z);
		}
	}

	#endregion NGUI制御

	#region ボタン連打制御
	#endregion ボタン連打制御

	#region メソッド

	/// <summary>
	/// Shows the food served in the room on the door.
	/// </summary>
	public void onDisplayFood() {
		string label = ( DataManager.Instance.roomData.foodID != FoodData.FoodID.None ) ? RoomScene.MovieLabelFoodOpen : RoomScene.MovieLabelFoodClose;
		roomScene.roomSceneGUI.mcbFusumaLeft.GotoAndPlay( label );
		roomScene.roomSceneGUI.mcbFusumaRight.GotoAndPlay( label );
	}

	#endregion メソッド


}
