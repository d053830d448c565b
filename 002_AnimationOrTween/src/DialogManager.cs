using UnityEngine;

/// <summary>
/// One shared dialog window, driven through static methods. Callers open it and then set text,
/// cost, image and buttons for each use.
/// </summary>
public class DialogManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake. The static API acts on this single instance.
	/// </summary>
	private static DialogManager _instance;

	#region Var Assets/ヘッダー

	private GameObject _receiver;

	private string _callWhenClickYes;
	private string _callWhenClickOK;

	// ダイアログ

	private Transform _dialog;
	private Transform _dialogWindow;
	private Transform _labelDialog;
	private Transform _btnDialogOK;
	private Transform _btnDialogYes;
	private Transform _btnDialogNo;
	
	// 各テキストプロパティ
	private UILabel _labelDialogText;		// ダイアログの内容

	private Transform _infoFood;
	private UILabel _labelIntervalCaption;	// ごはん取得時間の表記
	private UILabel _labelDuration;			// ごはん取得時間
	private UILabel _labelCost;				// ごはんのお値段

	private UISprite _imageCoin;			// 金のコイン
	private UISprite _imageSmile;			// 〇〇個
	/// <summary>
	/// Sprite chosen by name through SetImageCanMessageSprite. RoomSceneGUI passes "ebi".
	/// </summary>
	private UISprite _imageCanMessage;		// 吹き出し。大きさを調整する。

	#endregion

	#region Unity

	protected void Awake(){
		
		// インスタンス作成
		_instance = this.GetComponentInChildren<DialogManager>();
        		
		// initializeLoad呼ぶ
		this.InitializeLoad();
	}

	protected void Start(){ return; }

	void Update(){ return; }

	#endregion


	#region プロパティ設定
	
	/// <summary>
	/// このクラスが読み込まれた種類
	/// </summary>
	private void InitializeLoad(){ return; }
	
	#endregion プロパティ設定


	#region static API

	// 初期化
	public static void Initialize(){ return; }
	
	// レシーバセット
	public static void SetReceiver( GameObject receiver ){ return; }
	
	// clickYesを設定
	public static void SetCallWhenClickYes( string call ){ return; }
	
	// clickOKを設定
	public static void SetCallWhenClickOK( string call ){ return; }

	/// <summary>
	/// ダイアログを閉じる
	/// </summary>
	public static void CloseDialog(){
	}

	/// <summary>
	/// ダイアログを開く
	/// </summary>
	public static void OpenDialog(){
	}

	/// <param name="text">Text.</param>
	public static void SetText( string text ){
	}

	/// <param name="text">Text.</param>
	public static void SetTextIntervalCaption( string text ){
	}

	/// <param name="text">Text.</param>
	public static void SetTextDuration( string text ){
	}

	/// <param name="text">Text.</param>
	public static void SetTextCost( string text ){
	}

	/// <summary>
	/// OK and Yes/No are the two button layouts. RoomSceneGUI uses OK for every purchase message.
	/// </summary>
	public static void EnableBtnDialogOK(){
	}

	public static void EnableBtnDialogYesNo(){
	}

	public static void EnableInfoCostCoin(){
	}

	public static void EnableInfoCostSmile(){
	}


	#endregion static API


	#region event handler

	public void OnClickBtnDialogOK(){
	}

	public void OnClickBtnDialogYes(){ return; }

	public void OnClickBtnDialogNo(){ return; }

	#endregion event handler


	#region 　属性

	// 食べ物情報の表示
	public static void SetInfoFoodEnable( bool enable ){ return; }
	
	// 吹き出しを食べ物を指す方向に向けるメソッド
	public static void SetImageCanMessageSprite( string sprite ){ return; }

	#endregion 属性
}
