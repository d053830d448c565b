/*
 * Runs the persistent header through static fields. Awake copies the labels and the three header
 * buttons from the InstallationHeader on the same GameObject and takes each button's BoxCollider.
 * The Redisplay methods write LuvPowerManager's values into the labels. A header click plays a
 * sound, tracks the page, may advance the tutorial, then turns the colliders off, saves when
 * leaving the room and asks AppManager for the new scene. OnLevelWasLoaded turns the colliders
 * back on and refreshes the per-scene button states and the NEW badge.
 */
using UnityEngine;
using AnimationOrTween;

public class GUIHeaderManager : MonoBehaviour {

	public const float defaultHeaderPositionY = 4.8f; // スクリプトでヘッダーisMove
	public const float TimeWaitChangeScene = 0.01f;

	#region Parameter

	#region UI参照済み

	// Transform
	public static Transform _transform;

	// UILabel・ラブパワーとキャッチゲージ
	public static UILabel labelHappyPoint;
	public static UILabel labelCatchPoint;

	// BoxCoolider・3つのボタン
	public static BoxCollider boxBtnStage;
	public static BoxCollider boxBtnBook;
	public static BoxCollider boxBtnHelp;

	// UIImageButton
	public static UIImageButton ibBtnStage;
	public static UIImageButton ibBtnBook;
	public static UIImageButton ibBtnHelp;

	#endregion

	#endregion


	#region Unity

	protected void Awake(){
		// Requires an InstallationHeader on the same GameObject. Its serialized references become
		// statics, so other classes reach the header without holding an instance.
		InstallationHeader installation = GetComponent<InstallationHeader>();
		_transform = this.transform;
		labelHappyPoint = installation.labelHappyPoint;
		labelCatchPoint = installation.labelCatchPoint;
		ibBtnStage = installation.imageButtonHeaderStage;
		ibBtnBook = installation.imageButtonHeaderBook;
		ibBtnHelp = installation.imageButtonHeaderHelp;
		// Clickability during scene changes is switched through these colliders, separately from
		// UIImageButton.isEnabled, which InstallationHeader sets per scene.
		boxBtnStage = ibBtnStage.GetComponent<BoxCollider>();
		boxBtnBook = ibBtnBook.GetComponent<BoxCollider>();
		boxBtnHelp = ibBtnHelp.GetComponent<BoxCollider>();
	} // end awake

	protected void Start() {
		RedisplayPoint();

	} // end Start

	void Update() {
	} // end Update

	// 遷移先の画面が読み込まれた
	void OnLevelWasLoaded( int level ) {
		// Undoes the SetClickableUI(false) done by ChangeScene, then disables the button of the
		// newly shown scene and redraws the NEW badge from the catch data.
		SetClickableUI( true );
		InstallationHeader.PreInitializeHeaderButton( AppManager.lastLoadLevelName );
		InstallationHeader.RedisplayImageNew();
	} // end OnLevelWasLoaded

	#endregion Unity


	#region API

	/// <summary>
	/// 残りポイントを再表示
	/// </summary>
	public static void RedisplayPoint(){

		RedisplayHappyPoint();
		
		RedisplayCatchPoint();
	} // end RedisplayPoint

	/// <summary>
	/// 残りラブパワーポイントを再表示
	/// </summary>
	public static void RedisplayHappyPoint() {
		SetTextHappyPoint( LuvPowerManager.happyPoint );
	} // end RedisplayHappyPoint

	/// <summary>
	/// 残りゲージポイントを再表示
	/// </summary>
	public static void RedisplayCatchPoint() {
		SetTextCatchPoint( LuvPowerManager.points );
	} // end RedisplayCatchPoint

	#endregion


	#region Update()

	// ラブパワーの表示
	public static void SetTextHappyPoint( int point ){
		labelHappyPoint.text = point.ToString();
	} // end SetTextHappyPoint

	// 残りゲージポイントを表示
	public static void SetTextCatchPoint( int point ){
		// 現在の会話のキャッチポイントをセットする
		labelCatchPoint.text = point.ToString();
	} // end SetTextCatchPoint


	#endregion Update()


	#region 画面遷移

	/// <summary>
	/// ルート画面
	/// </summary>
	private void SaveDataIfExitRoom(){
		// Only leaving the room scene saves here; changes from other scenes go without a save.
		if( AppScene.CurrentScene == AppScene.Scene.Room )
			DataManager.Instance.SaveData();
	}

	// 遷移中はボタンを押せなくする
	private void ChangeScene( string sceneName ){
		// The colliders go off first, so a second tap during the change cannot start another one;
		// OnLevelWasLoaded turns them back on.
		SetClickableUI( false );
		SaveDataIfExitRoom();
		AppManager.ChangeScene( sceneName );
	}

	/// <summary>
	/// ボタンの有効/無効化
	/// </summary>
	/// <param name="enable">If set to <c>true</c> 有効になる.</param>
	public static void SetClickableUI( bool enable ){
		// The static colliders come from Awake, so calling this earlier throws.
		boxBtnStage.enabled = enable;
		boxBtnBook.enabled = enable;
		boxBtnHelp.enabled = enable;
	} // end SetClickableUI

	#endregion 画面遷移


	#region ボックスコライダー制御

	// 飛び先の画面の条件を見てからボタンの有効・無効化を切り替える

	#endregion ボックスコライダー制御
	
	#region event handler

	/// <summary>
	/// ステージ画面のとき
	/// </summary>
	public void OnClickBtnStage(){
		AudioManager.PlaySe( AudioManager.SE.DecideHeader );
		GoogleAnalytics.TrackPageView( GAEvent.Button.Header.Stage );
		// Runs before ChangeScene and advances only when the current step waits for BtnStage. The
		// Help button sends no tutorial event.
		TutorialManager.NextStepTutorialByEvent( TutorialManager.Event.BtnStage );
		ChangeScene( AppConst.SceneNameFusumaList );
	} // end OnClickBtnStage

	/// <summary>
	/// 図鑑のとき
	/// </summary>
	public void OnClickBtnBook(){
		AudioManager.PlaySe( AudioManager.SE.DecideHeader );
		GoogleAnalytics.TrackPageView( GAEvent.Button.Header.Book );
		TutorialManager.NextStepTutorialByEvent( TutorialManager.Event.BtnBook );
		ChangeScene( AppConst.SceneNameBook );
	} // end OnClickBtnBook

	/// <summary>
	/// ヘルプのとき
	/// </summary>
	public void OnClickBtnHelp(){
		AudioManager.PlaySe( AudioManager.SE.DecideHeader );
		GoogleAnalytics.TrackPageView( GAEvent.Button.Header.Help );
		ChangeScene( AppConst.SceneNameHelp );
	} // end OnClickBtnHelp

	#endregion event handler

}
