using UnityEngine;
using AnimationOrTween;

/// <summary>
/// Tutorial controller reached through static methods: arrows, fingers, the message window and the
/// Shaku character.
/// </summary>
public class TutorialManager : MonoBehaviour {

	// チュートリアル文言はNGUIの座標で-190と125に出す
	public const float TutorialYFromTop    = -190f;
	public const float TutorialYFromBottom = 125f;

	// 指が点滅に入るまでの時間
	public const float WaitHighlight = 3f;

	// ごはん文言が吹き出し始める前に現れるおじさんの総数
	public const int GenerateOjisanNum = 3;

	// コルーチン名・腕振り始める前に話し出す
	public const string CoroutineShakuSpeakLoop = "ShakuSpeakLoop";

	// 再沸騰の時間
	public const float WaitSpeak = 3f;

	// コルーチン名
	public const string CoroutineFadeTextIcon = "FadeTextIcon";

	// チュートリアルテキストに入れ替えるときアイコンが消えてテキストだけ見えてるときの時間
	public const float TimeLookTextIcon = 0.5f;

	// Alphaが0までの時間
	public const float TimeFadeTextIcon = 0.5f;

	// 大雑把な待ち時間
	public const float WaitFadeTextIcon = 0.01f;

	#region Parameter

	private static TutorialManager _instance;

	private UIAnchor _anchorTutorial;

	// 矢印
	private Transform _tTutorial;
	private Transform _arrowBase;
	private UISprite _imageArrow1;
	private UISprite _imageArrow2;
	private UISprite _imageArrow3;
	private UISprite _imageFinger1;
	private UISprite _imageFinger2;
	private UISprite _imageTextIcon;

	// メッセージウィンドウ
	private Transform _messageWindow;
	private Transform _buttonTutorial;
	private Transform _buttonMessage;
	private UILabel _labelMessage;

	// メッセージウィンドウが押せるようになったか１F RPCの前に消えるため
	private bool _isClickableMessage;
	
	#endregion

	// 矢印の距離
	public float timeSwingArrow;
	public float waitSwingArrow;
	public float moveSwingArrow;
	public float accelSwingArrow;

	// -----------------------------
	// メソッド
	// -----------------------------

	#region Unity

	protected void Awake() {
		
	} // end Awake
	
	protected void Start() {
		
	} // end Start

	// Update is called once per frame
	void Update () {
	} // end update


	#endregion Unity
	// チュートリアルのUIのプロパティ
	#region プロパティ設定
	
	/// <summary>
	/// このクラスが読み込まれた種類
	/// </summary>
	private void InitializeLoad() { return; }
	
	/// <summary>
	/// 初期化
	/// </summary>
	public static void Initialize() { return; }
	
	/// <summary>
	/// 自分を有効に、無効にする
	/// </summary>
	/// <param name="enable">If set to <c>true</c> enable.</param>
	public static void SetEnableTutorial( bool enable ) { return; }
	
	/// <summary>
	/// 表示位置を上に設定する
	/// </summary>
	public static void SetAnchorTop() { return; }
	
	/// <summary>
	/// 表示位置を下に設定する
	/// </summary>
	public static void SetAnchorBottom() { return; }

	#endregion プロパティ設定
	

	#region ボタン連打制御
	#endregion ボタン連打制御

	#region イベント

	/// <summary>
	/// 1・メッセージボタンが押された時
	/// </summary>
	public void OnClickButtonMessage() {

	} // end OnClickButtonMessage

	/// <summary>
	/// 2・チュートリアルを進める
	/// </summary>
	public static void NextStepTutorial() {

	} // end NextStepTutorial

	/// <summary>
	/// 3・自動でチュートリアルを進める
	/// </summary>
	/// <param name="tutorialEvent">Tutorial event.</param>
	public static void NextStepTutorialByEvent( Event tutorialEvent ) {
	}

	#endregion イベント
	

	#region 主人公シャク

	/// <summary>
	/// Sets Shaku's pose from the MovieClipBehaviourUtil.Shaku values.
	/// </summary>
	public static void ChangeShaku( MovieClipBehaviourUtil.Shaku shaku ) {
	}

	#endregion 主人公シャク
	
	#region 矢印

	// バー以外の矢印
	#region バー

	// バー
	public static void SetCenterArrowBase() { }

	// コルーチンをサボって矢印を動かし続ける
	#endregion バー

	#region アニメーション

	// 矢印関連
	public static void SetEnableArrowAll( bool enable ) { }
	public static void SetEnableArrow1( bool enable ) { }
	public static void SetEnableArrow2( bool enable ) { }
	public static void SetEnableArrow3( bool enable ) { }
	
	// 指
	public static void SetEnableFinger1( bool enable ) { }
	public static void SetEnableFinger2( bool enable ) { }

	public static void SetEnableTextIcon( bool enable ) { }

	public void StartFadeTextIcon() { }

	public void StopFadeTextIcon() { }

	// メッセージウィンドウ
	public static void SetEnableMessage( bool enable ) { }
	
	// UIの有効化
	public static void SetEnableUI( GameObject uiObj, bool isDraggable = false ) { }
	
	/// <summary>
	/// 矢印セット
	/// </summary>
	/// <param name="arrow">Arrow.</param>
	/// <param name="x">X.</param>
	/// <param name="y">Y.</param>
	/// <param name="arrowNum">Arrow number.</param>
	/// <param name="duration">Duration.</param>
	public static void SetArrow( Arrow arrow, float x, float y, ArrowNum arrowNum = ArrowNum.Finger1, float duration = 0f ) { }
	
	/// <param name="arrow">Arrow.</param>
	/// <param name="imageArrow">Image arrow.</param>
	/// <param name="duration">Duration.</param>
	public void SwingArrow( Arrow arrow, UISprite imageArrow, float duration = 0f ) { }
	
	public static void DisableAllUI() { return; }

	public static void EnableAllUI() { return; }

	/// <summary>
	/// An empty objName is the default. RoomSceneGUI calls this without a name when opening the
	/// food panel with animation.
	/// </summary>
	public static void SetEnableUIPanelFood( string objName = "" ) { }

	public static void SetEnableUICommonDialog( string objName ) { }

	public static void SetEnableAllUICommonDialog() { }
	
	#endregion アニメーション

	#endregion 矢印

	#region 当たり判定

	public static void EnableAllOjisan( RoomScene roomScene ) { }

	public static void DisableAllOjisanDetail() { }

	public static void EnableRoomFusuma( RoomScene roomScene ) { }

	public static void ClickableRoomFusuma() { }

	#endregion 当たり判定
	
	#region メソッド

	/// <summary>
	/// 説明の始まり。UIを持ってきて会話が完了したら指まで持ってくる。
	/// </summary>
	public static void ShowTutorial() {

	} // end showTutorial

	// 一番最初
	public void ShowTutorialFusumaList1() { }
	// おじさんの成長
	public void ShowTutorialRoom1() { }
	// 図鑑再出現
	public void ShowTutorialBook1() { }
	// おじさん図鑑→食材表→戻るボタン→ふすまリスト→使い方共有か褒める
	public void ShowTutorialFusumaList2() { }
	//　4体以上食べるとB1つまむようになる
	public void ShowTutorialRoom2() { }
	#endregion headproc_tutorial
	
	/// <summary>
	/// シャクが・・・する。
	/// </summary>
	public static void SetText() {
		

	} // end setText

	
	/// <summary>
	/// シャクが数秒ごとに口を開く
	/// </summary>
	public void ShakuSpeak() {
	} // end ShakuSpeak
	
	#region enum
	
	/// <summary>
	/// Events handed to NextStepTutorialByEvent to move the tutorial forward.
	/// </summary>
	public enum Event {
		None, 			// 1回目のイベントでチュートリアル発動時に動かす
		OjisanDetail, 	// おじさんをタップしたとき 
		FusumaPlant, 	// 植物のふすまをタップしたとき 
		CatchOjisan,	// おじさんをキャッチした時
		BtnFood, 		// ごはんタップ
		BtnFoodFreeM, 	// 
		BtnDialogYes, 	// ごはん購入APIの処理に入った時
		BtnStage, 		// ステージタップ
		BtnBook, 		// 図鑑ボタンを押した
		OpenFusuma, 	// ごはん欄が開いたとき
		CloseOjisanDetail, // 詳細を閉じたとき
		PressObasan,	// タイトルを押したとき
	}

	/// <summary>
	/// Ordered steps whose int values run from 0 to 27, as numbered in the comments. Inserting a
	/// member shifts the value of every later step.
	/// </summary>
	public enum Tutorial {
		None,					//  0・何もしない
		// 一番初め
		FusumaList1Start,		//  1・fusumaListが初めて出現した時
		SelectRoomFusumaList1,	//  2・fusumaListが始めに出現した時
		
		// おじさん5種類砂書いたら
		SelectRoomFusumaList2,	//  3・fusumaListからルームを選ぶのをフォーカスする
		
		// 勧めて図鑑にいく
		SelectRoomFusumaList3,	//  4・主フォーカスを図鑑にする
		
		// おじさんを育てよう
		Room1Start,				//  5・roomに入った時
		
		// ごはん
		SelectFoodRoom1,		//  6・おごるごはん
		SelectFoodRoom2,		//  7・よばれてごはん
		SelectFoodRoom3,		//  8・よばれたら焼き肉飯
		SelectFoodRoom4,		//  9・よばれたら焼き肉飯
		SelectFoodRoom5,		// 10・よばれたら焼き肉飯
		CatchRoom1,				// 11・おじさんをキャッチ
		CatchRoom2,				// 12・おじさんをキャッチ
		CatchRoom3,				// 13・おじさんをキャッチ
		CatchRoom4,				// 14・おじさんをキャッチ
		CatchRoom5,				// 15・おじさんをキャッチ
		CatchRoom6,				// 16・おじさんをキャッチ

        Book1Start,				// 17・図鑑再です
        // ガラスこびin
		DetailBook1,			// 18・ガラスおじさんをタップ
		DetailBook2,			// 19・ごはんに戻るボタンをタップ
		
		FusumaList2Start,		// 20・fusumaListが再び出現した時
		
		Room2Start,				// 21・roomに再び入った時
		
		// ばばさんやっつけよう
		AttackObasanRoom1,		// 22・ばばさんが出た時にフキダシ
		AttackObasanRoom2,		// 23・ばばさんが出た時にフキダシ
		// ばばさんやっつけますか？
		// 強気に行こう
		
		// ごはんとおかわり
		ReSettingFoodRoom1,		// 24・食堂に戻りまして
		SpeechFoodRoom1,		// 25・ごはんを準備させますか？
		SpeechFoodRoom2,		// 26・ごはんを準備させますか？
		
		// 終
		TutorialLastRoom1,		// 27・ルームを見て
	}
	
	
	/// <summary>
	/// Tutorial sequences, one for each ShowTutorial method.
	/// </summary>
	public enum TutorialType {
		None,
		FusumaList1, // タップ１
		Room1, // タップ２
		Book1,
		FusumaList2, // タップ３
		Room2, // タップ３
	}
	
	/// <summary>
	/// Side the arrow points from, for SetArrow and SwingArrow.
	/// </summary>
	public enum Arrow {
		Top,
		Right,
		Bottom,
		Left
	}
	
	/// <summary>
	/// Which sprite to place. SetArrow defaults to Finger1.
	/// </summary>
	public enum ArrowNum {
		Arrow1,
		Arrow2,
		Arrow3,
		Finger1,
		Finger2,
	}
	#endregion enum

}
