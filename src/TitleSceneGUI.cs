/*
 * Title screen input: the Start button or the A key starts LoadTutorial once, guarded by
 * isStartedTitle. LoadTutorial plays a sound, tracks the tap, blocks the header, hides the
 * love-power gauge, lets the tutorial hear PressObasan and changes to the omikuji scene on the
 * first start of the day, otherwise to the fusuma list.
 */
using UnityEngine;
using AnimationOrTween;
using System.Collections;

public class TitleSceneGUI : MonoBehaviour {

	// 連打に反応しないようにする時間
	public const float TimeWaitClickable = 1f;

	public bool isClickable;
	public bool isStartedTitle;

	#region Unity


	protected void Awake() {
	}

	protected void Start() {
	}

	protected void Update() {

		// Aが押されたからボタンがタップされたとする
		if( Input.GetKeyDown( KeyCode.A ) && !isStartedTitle ) {

			// Set before the coroutine starts, so further presses of A or the button are ignored.
			isStartedTitle = true;


			// チュートリアルロード開始
			this.isClickable = false;
			this.StartCoroutine( LoadTutorial() );

		}
	}

	private IEnumerator LoadTutorial() {

		AudioManager.PlaySe( AudioManager.SE.TouchTitle );
		GoogleAnalytics.TrackPageView( GAEvent.Button.Title.Start );

		// 連打できないようにする
		InstallationHeader.installationHeader.header.GetComponent<NGUIChildDisable>().SetDisable( true );

		// ラブパワーゲージhide
		LuvPowerManager.Hide();

		// At step None the tutorial waits for PressObasan, so a fresh save moves to
		// FusumaList1Start here, before the scene change.
		TutorialManager.NextStepTutorialByEvent( TutorialManager.Event.PressObasan );

		// シーンチェンジ

		AppManager.ChangeScene( OmikujiScene.IsFirstStartOfDay( System.DateTime.Now ) ? AppConst.SceneNameOmikuji : AppConst.SceneNameFusumaList );

		// Everything above runs in the coroutine's first step; this yield only ends it.
		yield return null;

	}

	#endregion Unity


	#region アニメーションのコールバック
	#endregion アニメーションのコールバック


	#region ボタン連打制御
	#endregion ボタン連打制御

	// OnClick
	public void OnClickBtnBG() {

		// リンク先に飛ばす

		// おじ研公式サイトにリンク
		Application.OpenURL( "http://www.studio-site.example/ojisan" );
	}

	// OnClick
	public void OnClickBtnStart() {

		// Aキーと同じ
		if( isStartedTitle ) { return; }
		isStartedTitle = true;
		this.isClickable = false;
		this.StartCoroutine( LoadTutorial() );
	}

	// OnClick
	public void OnClickBtnOjisanSite() {
		GoogleAnalytics.TrackPageView( GAEvent.Button.Title.FanTitle );
		AppManager.OpenURL( AppConst.YouseiOjisanSiteURL );
	}


}
