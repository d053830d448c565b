/*
 * Drives one shared dialog through static methods. Awake stores the instance in a static field,
 * finds the window, label, buttons and food-info widgets by child name, then resets the receiver
 * and the callback method names. Callers open the window, fill its texts, choose the OK or the
 * Yes/No buttons and the coin or smile cost icon, and set a receiver GameObject. Each button
 * handler closes the window and then forwards the click to the receiver with SendMessage, using
 * the stored method name. Every static method goes through _instance, so none of them works before
 * this component's Awake.
 */
using UnityEngine;

public class DialogManager : MonoBehaviour {

	private static DialogManager _instance;

	#region Var Assets/ヘッダー

	/// <summary>
	/// Target of the forwarded clicks; while it is null, a click only plays its sound and closes
	/// the window.
	/// </summary>
	private GameObject _receiver;

	private string _callWhenClickYes;
	private string _callWhenClickOK;
	/// <summary>
	/// No setter exists for this name, so the No handler calls whatever Initialize stored.
	/// </summary>
	private string _callWhenClickNo;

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
	private UISprite _imageCanMessage;		// 吹き出し。大きさを調整する。

	#endregion

	#region Unity

	/// <summary>
	/// _instance must be set before InitializeLoad, because InitializeLoad ends in the static
	/// Initialize, which writes through _instance.
	/// </summary>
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
	private void InitializeLoad(){
		_dialog = this.transform;
		// FindChild matches children by name, so these strings must match the prefab hierarchy. A
		// missing child leaves null, and the next lookup or GetComponent on it throws.
		_dialogWindow = _dialog.FindChild( "DialogWindow" );
		_labelDialog = _dialogWindow.FindChild( "LabelDialog" );
		_btnDialogOK = _dialogWindow.FindChild( "BtnDialogOK" );
		_btnDialogYes = _dialogWindow.FindChild( "BtnDialogYes" );
		_btnDialogNo = _dialogWindow.FindChild( "BtnDialogNo" );
		_labelDialogText = _labelDialog.GetComponent<UILabel>();

		_infoFood = _dialogWindow.FindChild( "InfoFood" );
		_labelIntervalCaption = _infoFood.FindChild( "LabelIntervalCaption" ).GetComponent<UILabel>();
		_labelDuration = _infoFood.FindChild( "LabelDuration" ).GetComponent<UILabel>();
		_labelCost = _infoFood.FindChild( "LabelCost" ).GetComponent<UILabel>();
		_imageCoin = _infoFood.FindChild( "ImageCoin" ).GetComponent<UISprite>();
		_imageSmile = _infoFood.FindChild( "ImageSmile" ).GetComponent<UISprite>();
		_imageCanMessage = _dialogWindow.FindChild( "ImageCanMessage" ).GetComponent<UISprite>();

		// Clears any receiver left from earlier and sets the default method names, so the dialog
		// starts in a known state.
		Initialize();
	}
	
	#endregion プロパティ設定


	#region static API

	// 初期化
	public static void Initialize(){
		// After this, clicks reach no receiver until SetReceiver is called, and Yes and OK fall
		// back to the AppConst method names.
		_instance._receiver = null;
		_instance._callWhenClickYes = AppConst.MethodNameOnClickBtnDialogYes;
		_instance._callWhenClickOK = AppConst.MethodNameOnClickBtnDialogOK;
		_instance._callWhenClickNo = AppConst.MethodNameOnClickBtnDialogNo;
	}
	
	// レシーバセット
	public static void SetReceiver( GameObject receiver ){ _instance._receiver = receiver; }
	
	// clickYesを設定
	public static void SetCallWhenClickYes( string call ){ _instance._callWhenClickYes = call; }
	
	// clickOKを設定
	public static void SetCallWhenClickOK( string call ){ _instance._callWhenClickOK = call; }

	/// <summary>
	/// ダイアログを閉じる
	/// </summary>
	public static void CloseDialog(){
		// Only the window child is hidden; texts, button layout and receiver stay as they were for
		// the next OpenDialog.
		_instance._dialogWindow.gameObject.SetActive( false );
	}

	/// <summary>
	/// ダイアログを開く
	/// </summary>
	public static void OpenDialog(){
		_instance._dialogWindow.gameObject.SetActive( true );
	}

	/// <param name="text">Text.</param>
	public static void SetText( string text ){
		_instance._labelDialogText.text = text;
	}

	/// <param name="text">Text.</param>
	public static void SetTextIntervalCaption( string text ){
		_instance._labelIntervalCaption.text = text;
	}

	/// <param name="text">Text.</param>
	public static void SetTextDuration( string text ){
		_instance._labelDuration.text = text;
	}

	/// <param name="text">Text.</param>
	public static void SetTextCost( string text ){
		_instance._labelCost.text = text;
	}

	/// <summary>
	/// OK alone and the Yes/No pair are mutually exclusive layouts; each call sets all three
	/// buttons, so the last call wins.
	/// </summary>
	public static void EnableBtnDialogOK(){
		_instance._btnDialogOK.gameObject.SetActive( true );
		_instance._btnDialogYes.gameObject.SetActive( false );
		_instance._btnDialogNo.gameObject.SetActive( false );
	}

	public static void EnableBtnDialogYesNo(){
		_instance._btnDialogOK.gameObject.SetActive( false );
		_instance._btnDialogYes.gameObject.SetActive( true );
		_instance._btnDialogNo.gameObject.SetActive( true );
	}

	/// <summary>
	/// Toggles the sprites' enabled flags rather than their GameObjects; the coin and the smile
	/// icon are never both shown by these two methods.
	/// </summary>
	public static void EnableInfoCostCoin(){
		_instance._imageCoin.enabled = true;
		_instance._imageSmile.enabled = false;
	}

	public static void EnableInfoCostSmile(){
		_instance._imageCoin.enabled = false;
		_instance._imageSmile.enabled = true;
	}


	#endregion static API


	#region event handler

	// 閉じてからレシーバに知らせる
	public void OnClickBtnDialogOK(){
		// The window is closed before the message is sent, so a receiver that reopens the dialog
		// in its handler is not hidden again afterwards.
		AudioManager.PlaySe( AudioManager.SE.OK );
		CloseDialog();
		// SendMessage with its default option requires the receiver to have a method of this name,
		// or Unity reports an error.
		if( _receiver != null ) _receiver.SendMessage( _callWhenClickOK );
	}

	public void OnClickBtnDialogYes(){
		AudioManager.PlaySe( AudioManager.SE.OK );
		CloseDialog();
		if( _receiver != null ) _receiver.SendMessage( _callWhenClickYes );
		// The tutorial advances only if its current step waits for BtnDialogYes; otherwise this
		// call changes nothing.
		TutorialManager.NextStepTutorialByEvent( TutorialManager.Event.BtnDialogYes );
	}

	public void OnClickBtnDialogNo(){
		AudioManager.PlaySe( AudioManager.SE.Cancel );
		CloseDialog();
		if( _receiver != null ) _receiver.SendMessage( _callWhenClickNo );
	}

	#endregion event handler


	#region 　属性

	// 食べ物情報の表示
	public static void SetInfoFoodEnable( bool enable ){ _instance._infoFood.gameObject.SetActive( enable ); }
	
	// 吹き出しを食べ物を指す方向に向けるメソッド
	public static void SetImageCanMessageSprite( string sprite ){
		_instance._imageCanMessage.spriteName = sprite;
		// MakePixelPerfect resizes the sprite to the new image's native size, so balloon sprites
		// of different sizes are not stretched.
		_instance._imageCanMessage.MakePixelPerfect();
	}

	#endregion 属性
}
