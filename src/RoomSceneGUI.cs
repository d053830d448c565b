/*
 * Runs the room's food panel and its dialogs. A food button opens the scale window, blocks the
 * other UI through NGUIChildDisable, records the choice in nowDialogType and fills the shared
 * DialogManager dialog, whose buttons answer here by SendMessage. Yes on a free food calls
 * PurchaseComplete and then OnClickBtnFood directly. Yes on the paid food starts TicketPurchase,
 * whose callback later shows the thanks or the error dialog. nowDialogType keeps a second dialog
 * from opening and tells PurchaseComplete what to grant.
 */
using UnityEngine;
using AnimationOrTween;

public class RoomSceneGUI : MonoBehaviour
{
	public TicketPurchase ticketPurchase;

	// シーンが管理する
	public RoomScene roomScene;

	// ごはんパネルを閉じる
	public Transform panelFood;
	public Transform foodWindow;


	public Transform disableAll;        // 非有効化

	// 襖のムービー
	public MovieClipBehaviour mcbFusumaLeft;
	public MovieClipBehaviour mcbFusumaRight;
	/// <summary>
	/// False until the first Update, which then resets nowDialogType to None once.
	/// </summary>
	public bool isStart; // シーンごとにスタートしたか

	public DialogType nowDialogType; // 現在表示中のダイアログ

	#region プロパティ


	#endregion プロパティ

	#region Unity

	protected void Awake()
	{
	}
	protected void Start()
	{
		// The same two callbacks are assigned again in PurchaseStart before every purchase.
		ticketPurchase.Initialize( AppConst.ProductIDPayFood, this.PurchaseComplete, this.PurchaseError );
	}

	void Update()
	{
		if ( this.isStart == false ) {

			// ダイアログ有効化
			this.nowDialogType = DialogType.None;

			this.isStart = true;
		}

		// Key M opens the purchase error dialog directly, without touching nowDialogType.
		if( Input.GetKeyDown( KeyCode.M ) ) {
			this.OpenDialog( DialogType.PurchaseErrorDefault );
		}

	}

	#endregion Unity


	#region 画面表示・非表示

	/// <summary>
	/// パネルを開く
	/// </summary>
	/// <param name="isAnimation">Is animation.</param>
	public void OpenPanelFood( bool isAnimation = true ) {

		// Advances the tutorial only when the current step waits for BtnFood.
		TutorialManager.NextStepTutorialByEvent( TutorialManager.Event.BtnFood );
		// The window's fill starts empty, so OpenScaleWindow can grow it from 0 to 1.
		foodWindow.GetComponent<UISprite>().fillAmount = 0f;
		panelFood.gameObject.SetActive( true );

		Tools.Activate( panelFood.gameObject, false );
		if(isAnimation){
			// Outside the tutorial this returns at once. During it, it disables the UI colliders,
			// so nothing in the fading panel can be pressed until the next step re-enables its
			// target.
			TutorialManager.SetEnableUIPanelFood();
			// With animation the panel fades from alpha 0 to 1. Without it, the panel simply
			// appears. The tutorial hears of it once it has opened.
			Tweener.ActivateTween( panelFood.gameObject , true , this, false, ( activeTween ) => {
				UITweener tween = activeTween as AlphaTween;
				Tweener.SetTweenFromTo( tween, 0, 1f, false, null );
			}, () => TutorialManager.NextStepTutorialByEvent( TutorialManager.Event.OpenFusuma ) );
		}
	}

	/// <param name="isAnimation">Is animation.</param>
	public void ClosePanelFood( bool isAnimation = true ) {

		// With animation, the panel is deactivated only when the 1-to-0 fade ends; without it, at
		// once.
		if(isAnimation){

			Tweener.ActivateTween( panelFood.gameObject , false , this, false, ( activeTween ) => {
				UITweener tween = activeTween as AlphaTween;
				Tweener.SetTweenFromTo( tween, 1f, 0, false, null );
			}, () => panelFood.gameObject.SetActive( false ) );

		}else{

			panelFood.gameObject.SetActive( false );
		}

	}

	/// <summary>
	/// Grows the fill amount of FoodWindow from 0 to 1, with nothing to run when it finishes.
	/// </summary>
	public void OpenScaleWindow() {
		Tools.Activate( foodWindow.gameObject, false );
		Tweener.ActivateTween( foodWindow.gameObject , true , this, false, ( activeTween ) => {
			UITweener tween = activeTween as FilledFillAmountTween;
			Tweener.SetTweenFromTo( tween, 0, 1, false, null );
		});
		return;
	}

	/// <summary>
	/// action runs after the fill shrinks from 1 to 0, so the caller decides what follows the
	/// close.
	/// </summary>
	public void CloseScaleWindow( System.Action action ) {

		Tweener.ActivateTween( foodWindow.gameObject , false, this, false, ( activeTween ) => {
			UITweener tween = activeTween as FilledFillAmountTween;
			Tweener.SetTweenFromTo( tween, 1, 0, false, null );
		}, action );

		return;
	}


	/// <summary>
	/// コマンド以外を選択不可にする
	/// </summary>
	/// <param name="isEnable">trueのとき選択可能</param>
	public void SetDisableAll( bool isEnable ) {
		// 有効化
		NGUITools.SetActiveChildren( disableAll.parent.gameObject, isEnable );
	} // end SetDisableAll


	public void OnClickBtnFood() {

		// The same PlayerPrefs key is set to 1 in PurchaseComplete for each free food.
		PlayerPrefs.SetInt( "settle_food", 1 );

		// The new ojisan is added first, then both doors play the open or closed label chosen from
		// roomData.foodID, then the panel closes.
		this.roomScene.ojisanGeneratorGUI.addNowOjisan();
		this.roomScene.fusumaGUI.onDisplayFood();

		this.ClosePanelFood();
	}

	public void OpenDialogByFood( DialogType dialogType ) {

		// A second tap while any dialog is open is ignored. nowDialogType returns to None only
		// through the close, No and door-close handlers or the first Update.
		if( this.nowDialogType != DialogType.None ) { return; }

		// ごはんパネルを開く
		this.OpenScaleWindow();

		// 子の有効化・無効化を白燐を挟んでする
		this.disableAll.GetComponent<NGUIChildDisable>().SetDisable( true ); // 選択出来なくする

		// Stored before OpenDialog, because OpenDialog, OnClickBtnDialogYes and PurchaseComplete
		// all read which food was chosen.
		this.nowDialogType = dialogType;

		// ダイアログ表示
		this.OpenDialog( dialogType );
	}

	public void OnClickBtnFoodFreeS() {
		// Only the small free food sets this PlayerPrefs key.
		PlayerPrefs.SetInt( "first_install_get_food_payment", 1 );
		this.OpenDialogByFood( DialogType.ConfirmUseFoodFreeS );
	}

	public void OnClickBtnFoodFreeM() {
		this.OpenDialogByFood( DialogType.ConfirmUseFoodFreeM );
		// The event is sent after the dialog opens, because the next step points at BtnDialogYes
		// and GameObject.Find finds only active objects.
		TutorialManager.NextStepTutorialByEvent( TutorialManager.Event.BtnFoodFreeM );
	}

	public void OnClickBtnFoodFreeL() {
		this.OpenDialogByFood( DialogType.ConfirmUseFoodFreeL );
	}

	public void OnClickBtnFoodPay() {
		this.OpenDialogByFood( DialogType.ConfirmUseFoodPay );
	}

	public void OnClickBtnDialogClose() {
		// The full close: the dialog and the panel are hidden, the dialog state is cleared and the
		// other UI can be pressed again.
		DialogManager.CloseDialog();
		this.ClosePanelFood();
		this.nowDialogType = DialogType.None;
		this.disableAll.GetComponent<NGUIChildDisable>().SetDisable( false );
	}

	// いいえ: ごはんを選ぶ前のパネルに戻す
	public void OnClickBtnDialogNo() {
		// Only the dialog state and the UI block are cleared; the food panel stays open for
		// another choice.
		this.nowDialogType = DialogType.None;
		this.disableAll.GetComponent<NGUIChildDisable>().SetDisable( false );
	}

	public void OnClickBtnFusumaClose() {
		this.ClosePanelFood();
		this.nowDialogType = DialogType.None;
	}

	/// <summary>
	/// Fills in the food confirmations, the thanks and PurchaseErrorDefault. Any other type opens
	/// the dialog with its current contents and logs the type as a warning. Its buttons answer here.
	/// </summary>
	public void OpenDialog( DialogType dialogType ) {

		// ダイアログ表示
		DialogManager.OpenDialog();
		// The receiver is set on every open so clicks come back here. OK is routed to
		// OnClickBtnDialogClose, while Yes and No keep the names DialogManager holds.
		DialogManager.SetReceiver( this.gameObject );
		DialogManager.SetCallWhenClickOK( "OnClickBtnDialogClose" );

		// 見えない箇所は有効にするだけにしたい
		switch( dialogType ) {
		case DialogType.PurchaseErrorDefault:

			DialogManager.SetText( 
				"購入エラーのようね・・・\n" +
				"また遊びに来てねー！"
			);
			DialogManager.SetTextIntervalCaption( "" );
			DialogManager.SetTextDuration( "" );
			DialogManager.SetTextCost( "無料" );
			DialogManager.SetImageCanMessageSprite( "ebi" );

			DialogManager.EnableBtnDialogOK();

			DialogManager.SetInfoFoodEnable( false );
			break;
		case DialogType.ConfirmUseFoodFreeS:
		case DialogType.ConfirmUseFoodFreeM:
		case DialogType.ConfirmUseFoodFreeL:
		case DialogType.ConfirmUseFoodPay:
			// The offset from ConfirmUseFoodFreeS picks the food, e.g. ConfirmUseFoodFreeL (3)
			// minus ConfirmUseFoodFreeS (1) gives index 2, FoodData.FoodFreeL.
			FoodData foodData = FoodData.Get( DialogFoods[(int)dialogType - (int)DialogType.ConfirmUseFoodFreeS] );

			DialogManager.SetText( "このごはんをあげるの？" );
			DialogManager.SetTextIntervalCaption( "取得時間" );
			// duration is divided by 3600 and shown with the hour suffix.
			DialogManager.SetTextDuration( ( foodData.duration / 3600 ) + "時間" );
			DialogManager.SetTextCost( foodData.isPaid ? "有料" : "無料" );
			if( foodData.isPaid ) { DialogManager.EnableInfoCostCoin(); } else { DialogManager.EnableInfoCostSmile(); }
			DialogManager.SetImageCanMessageSprite( foodData.spriteName );

			DialogManager.EnableBtnDialogYesNo();

			DialogManager.SetInfoFoodEnable( true );
			break;
		// Only the text and buttons change, and the food info is hidden, so nothing from the
		// confirmation stays visible.
		case DialogType.ThankPurchase:

			DialogManager.SetText( "ありがとう！\nおじさんたちがごはんに集まってくるわよー！" );
			DialogManager.EnableBtnDialogOK();

			DialogManager.SetInfoFoodEnable( false );
			break;
		default:
			// None, ConditionUseFood and ConfirmRemovePayFood show whatever the dialog held last.
			Debug.LogWarning( dialogType );
			break;
		}
	}

	/// <summary>
	/// Yes serves a free meal at once; the paid one is bought first.
	/// </summary>
	public void OnClickBtnDialogYes() {
		// The paid food is not granted here; PurchaseStart shows a waiting dialog, and
		// TicketPurchase calls PurchaseComplete or PurchaseError later.
		if( this.nowDialogType == DialogType.ConfirmUseFoodPay ) {
			this.PurchaseStart();
			return;
		}
		// PurchaseComplete sets the generator's food and timer and shows the thanks dialog.
		// OnClickBtnFood then adds the ojisan, updates the doors and closes the panel.
		this.PurchaseComplete();
		this.OnClickBtnFood();
	}

	#endregion 画面表示・非表示
	// ダイアログ終わり

	#region 有料

	/// <summary>
	/// ポップアップが表示された瞬間
	/// </summary>
	public void PurchaseStart() {

		// コールバックを受け取るようにする
		ticketPurchase.onComplete = this.PurchaseComplete;
		// Set again before every purchase, so the result reaches this object even if the callbacks
		// were changed elsewhere.
		ticketPurchase.onError = this.PurchaseError;

		// Purchase clears the previous receipt and error and starts the store transaction. The
		// lines below fill the waiting dialog at once, and the result arrives later through one of
		// the callbacks.
		ticketPurchase.Purchase();

		// 子の有効化・無効化を白燐を挟んでする
		disableAll.GetComponent<NGUIChildDisable >().SetDisable( true ); // 選択出来なくする

		// ダイアログ表示
		DialogManager.OpenDialog();
		
		// 支払い完了前の文言
		DialogManager.SetText( 
			"購入状況を確認しているわよ・・・。\n少し待っててねー！"
		);
		DialogManager.SetTextIntervalCaption( "" );
		DialogManager.SetTextDuration( "" );
		DialogManager.SetTextCost( "無料" );
		DialogManager.SetImageCanMessageSprite( "ebi" );

		DialogManager.EnableBtnDialogOK();

		DialogManager.SetInfoFoodEnable( false );
	}

	/// <summary>
	/// 購入が完了したコールバック
	/// </summary>
	public void PurchaseComplete() {

		// 1. おかわりを追加する
		switch( nowDialogType ) {
		// Each free size picks its GenerateFood value and starts the generator's food timer.
		case DialogType.ConfirmUseFoodFreeS:
			roomScene.ojisanGeneratorGUI.nowGenerateFood = OjisanGenerator.GenerateFood.Ebi;
			roomScene.ojisanGeneratorGUI.setFoodTimer();
			PlayerPrefs.SetInt( "settle_food", 1 );
			break;

		case DialogType.ConfirmUseFoodFreeM:
			roomScene.ojisanGeneratorGUI.nowGenerateFood = OjisanGenerator.GenerateFood.Wagyu;
			roomScene.ojisanGeneratorGUI.setFoodTimer();
			PlayerPrefs.SetInt( "settle_food", 1 );
			break;

		case DialogType.ConfirmUseFoodFreeL:
			
			roomScene.ojisanGeneratorGUI.nowGenerateFood = OjisanGenerator.GenerateFood.OkoWagyu; // おこわぎゅー
			roomScene.ojisanGeneratorGUI.setFoodTimer();
			PlayerPrefs.SetInt( "settle_food", 1 );
			break;

		case DialogType.ConfirmUseFoodPay:
			// The paid food adds the ojisan right here and updates the doors. nowDialogType is
			// cleared later, when OK on the thanks dialog reaches OnClickBtnDialogClose.
			roomScene.ojisanGeneratorGUI.addNowOjisanAfterPurchase();
			roomScene.fusumaGUI.onDisplayFood();
			GoogleAnalytics.TrackPageView( GAEvent.Fusuma.CanBuy.PremiumFusuma );

			break;
		}

		// 子の有効化・無効化を白燐を挟んでする
		disableAll.GetComponent<NGUIChildDisable >().SetDisable( true ); // 無効化

		// The thanks dialog's OK goes to OnClickBtnDialogClose, which clears nowDialogType and
		// lifts the UI block set just above.
		this.OpenDialog( DialogType.ThankPurchase );
	}

	/// <summary>
	/// 購入が失敗or中断した時
	/// </summary>
	public void PurchaseError() {
		// 子の有効化・無効化を白燐を挟んでする
		disableAll.GetComponent<NGUIChildDisable >().SetDisable( true ); // 無効化

		// ダイアログ表示
		DialogManager.OpenDialog();

		// Without an errorMsg only the standard failure text is shown; with one, the message comes
		// first, on its own line.
		if( ticketPurchase.errorMsg == null ) {
			// 支払いエラー
			DialogManager.SetText( 
				"購入状況を確認したけど、失敗したようね・・・。\n また遊びに来てねー！"
			);
		} else {
			// 支払いエラー
			DialogManager.SetText( ticketPurchase.errorMsg + "\n" +
				"購入状況を確認したけど、失敗したようね・・・。\n また遊びに来てねー！"
			);
		}
		DialogManager.SetTextIntervalCaption( "" );
		DialogManager.SetTextDuration( "" );
		DialogManager.SetTextCost( "無料" );
		DialogManager.SetImageCanMessageSprite( "ebi" );

		DialogManager.EnableBtnDialogOK();

		DialogManager.SetInfoFoodEnable( false );

	}

	#endregion 有料

	// ConfirmUseFoodFreeS..ConfirmUseFoodPay順のごはん
	static readonly FoodData.FoodID[] DialogFoods = { FoodData.FoodFreeS, FoodData.FoodFreeM, FoodData.FoodFreeL, FoodData.FoodPay };

	/// <summary>
	/// Member order matters: the four confirm members must stay consecutive and in the order of
	/// DialogFoods, which OpenDialog indexes by their distance from ConfirmUseFoodFreeS.
	/// </summary>
	public enum DialogType {
		None,                      															// 元に戻す場合に使う
		ConfirmUseFoodFreeS,                      							// 無料ごはんチェック
		ConfirmUseFoodFreeM,                      							// 無料ごはんチェック
		ConfirmUseFoodFreeL,                      							// 無料ごはんチェック
		ConfirmUseFoodPay,                      							// 有料ごはんチェック
		ConditionUseFood,                      								// ごはん挙げられない条件
		ConfirmRemovePayFood,                      							// 生活改善プランチェック
		ThankPurchase,                      								// 購入完了
		PurchaseErrorDefault,
	}
}
