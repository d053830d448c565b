/*
 * Runs a step-by-step tutorial whose current step is the integer
 * DataManager.Instance.tutorialStep. After each scene load and after each advance, ShowTutorial
 * clears the previous step's arrows, coroutines and disabled colliders. It then finds which
 * TutorialType the step belongs to and, if that type's scene is loaded, calls the matching
 * ShowTutorial method by SendMessage. ShowStep shows the step's line, blocks the UI and points at
 * the step's target. A step listed in WaitEvents advances only when other code reports that event;
 * any other step advances when the message is tapped.
 */
using UnityEngine;
using AnimationOrTween;
using System.Collections;
using System.Collections.Generic;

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

	/// <summary>
	/// Set in Awake. Every static method goes through it, so none of them works before this
	/// component has awakened.
	/// </summary>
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

	// シャク
	private MovieClipBehaviour _mcbShaku;

	// ステップごとの文言（Resources/Tutorial/messages、1行1ステップ）
	private static string[] _messages;

	// DisableAllUIで押せなくしたもの
	private static List<Collider> _disabledColliders = new List<Collider>();

	// 各TutorialTypeの最初のステップ
	private static readonly Tutorial[] TypeStartSteps = {
		Tutorial.None, Tutorial.FusumaList1Start, Tutorial.Room1Start, Tutorial.Book1Start, Tutorial.FusumaList2Start, Tutorial.Room2Start,
	};

	// ステップが待つイベント。ないステップはメッセージボタンで進む
	private static readonly Dictionary<Tutorial, Event> WaitEvents = new Dictionary<Tutorial, Event> {
		{ Tutorial.None, Event.PressObasan },
		{ Tutorial.SelectRoomFusumaList3, Event.FusumaPlant },
		{ Tutorial.SelectFoodRoom1, Event.BtnFood },
		{ Tutorial.SelectFoodRoom2, Event.OpenFusuma },
		{ Tutorial.SelectFoodRoom3, Event.BtnFoodFreeM },
		{ Tutorial.SelectFoodRoom4, Event.BtnDialogYes },
		{ Tutorial.CatchRoom2, Event.OjisanDetail },
		{ Tutorial.CatchRoom3, Event.CatchOjisan },
		{ Tutorial.CatchRoom6, Event.BtnBook },
		{ Tutorial.DetailBook1, Event.CloseOjisanDetail },
		{ Tutorial.DetailBook2, Event.BtnStage },
		{ Tutorial.FusumaList2Start, Event.FusumaPlant },
	};

	// チュートリアル中に押せなくするUI（おじさんは除く）
	private static readonly string[] UIPaths = { "FusumaList", "Room/UI", "Book", "CommonPermanent/Header", "CommonPermanent/Dialog" };

	// ステップが指す（イベント待ちなら押せるようにする）UIのパス
	private static readonly Dictionary<Tutorial, string> TargetPaths = new Dictionary<Tutorial, string> {
		{ Tutorial.SelectRoomFusumaList2, "FusumaList/ScrollPage/Grid/Page0/Fusuma1" },
		{ Tutorial.SelectRoomFusumaList3, "FusumaList/ScrollPage/Grid/Page0/Fusuma1" },
		{ Tutorial.SelectFoodRoom1, "Room/UI/BtnFood" },
		{ Tutorial.SelectFoodRoom3, "Room/UI/PanelFood/FoodWindow/BtnFoodFreeM" },
		{ Tutorial.SelectFoodRoom4, "CommonPermanent/Dialog/DialogWindow/BtnDialogYes" },
		{ Tutorial.CatchRoom6, "CommonPermanent/Header/BtnBook" },
		{ Tutorial.DetailBook2, "CommonPermanent/Header/BtnStage" },
		{ Tutorial.FusumaList2Start, "FusumaList/ScrollPage/Grid/Page0/Fusuma1" },
	};

	// メッセージウィンドウが押せるようになったか１F RPCの前に消えるため
	private bool _isClickableMessage;
	
	#endregion

	// 矢印の距離
	public float timeSwingArrow;
	/// <summary>
	/// Pause in seconds between two swings of an arrow.
	/// </summary>
	public float waitSwingArrow;
	/// <summary>
	/// Distance of an arrow from its start at the peak of a swing.
	/// </summary>
	public float moveSwingArrow;
	/// <summary>
	/// Exponent applied to the swing's 0-1-0 progress; values above 1 keep the arrow near its start
	/// longer and speed it up toward the peak.
	/// </summary>
	public float accelSwingArrow;

	// -----------------------------
	// メソッド
	// -----------------------------

	#region Unity

	protected void Awake() {
		// _instance is assigned first, because InitializeLoad ends in the static
		// SetEnableTutorial, which reads it.
		_instance = this;
		this.InitializeLoad();
	} // end Awake
	
	protected void Start() {
		
	} // end Start

	// Update is called once per frame
	void Update () {
	} // end update

	// シーンが読み込まれたら、AppManagerがシーンを切り替えた後で出す
	void OnLevelWasLoaded( int level ) {
		// The tutorial is shown by a coroutine, so the check can wait for the scene switch to
		// finish.
		this.StartCoroutine( this.ShowTutorialLoaded() );
	}

	private IEnumerator ShowTutorialLoaded() {
		// Waits a frame at a time until AppScene.CurrentScene names the loaded level, so the
		// tutorial type is matched against the new scene. If the two never match, it keeps
		// waiting.
		do {
			yield return null;
		} while( AppScene.CurrentScene.ToString() != Application.loadedLevelName );
		// 読み込み直すとごはん欄もダイアログも閉じているので、ごはん欄を開くステップに戻す
		if( DataManager.Instance.tutorialStep > (int)Tutorial.SelectFoodRoom1 && DataManager.Instance.tutorialStep <= (int)Tutorial.SelectFoodRoom4 ) {
			// Steps 7 to 9 (SelectFoodRoom2 to 4) fall back to 6, e.g. 8 becomes 6. Nothing is
			// saved here; the next NextStepTutorial saves.
			DataManager.Instance.tutorialStep = (int)Tutorial.SelectFoodRoom1;
		}
		ShowTutorial();
	}


	#endregion Unity
	// チュートリアルのUIのプロパティ
	#region プロパティ設定
	
	/// <summary>
	/// このクラスが読み込まれた種類
	/// </summary>
	private void InitializeLoad() {
		// Find matches child names under this object, so these strings must match the prefab; a
		// missing child throws on the next lookup.
		_tTutorial = this.transform.Find( "Panel" );
		_anchorTutorial = _tTutorial.Find( "Anchor" ).GetComponent<UIAnchor>();
		_messageWindow = _anchorTutorial.transform.Find( "Message" );
		_labelMessage = _messageWindow.Find( "Label" ).GetComponent<UILabel>();
		_imageTextIcon = _messageWindow.Find( "TextIcon" ).GetComponent<UISprite>();
		_buttonMessage = _messageWindow.Find( "ButtonMessage" );
		_mcbShaku = _messageWindow.Find( "Shaku" ).GetComponent<MovieClipBehaviour>();
		_buttonTutorial = _tTutorial.Find( "ButtonTutorial" );
		_arrowBase = _tTutorial.Find( "ArrowBase" );
		_imageArrow1 = _arrowBase.Find( "Arrow1" ).GetComponent<UISprite>();
		_imageArrow2 = _arrowBase.Find( "Arrow2" ).GetComponent<UISprite>();
		_imageArrow3 = _arrowBase.Find( "Arrow3" ).GetComponent<UISprite>();
		_imageFinger1 = _arrowBase.Find( "Finger1" ).GetComponent<UISprite>();
		_imageFinger2 = _arrowBase.Find( "Finger2" ).GetComponent<UISprite>();
		// One line per step, with carriage returns removed so CRLF files give clean lines. SetText
		// indexes this by step, and steps up to TutorialLastRoom1 (27) can be shown, so the file
		// needs at least 28 lines.
		_messages = ( Resources.Load( "Tutorial/messages" ) as TextAsset ).text.Replace( "\r", "" ).Split( '\n' );
		// Hidden until ShowTutorial decides that the loaded scene has a step to show.
		SetEnableTutorial( false );
	}
	
	/// <summary>
	/// 初期化
	/// </summary>
	public static void Initialize() {
		// Stops the previous step's swing, icon-fade and speaking loops. EnableAllUI restores only
		// the colliders this class disabled, leaving others as they were.
		_instance.StopAllCoroutines();
		_instance._isClickableMessage = false;
		SetEnableArrowAll( false );
		SetEnableTextIcon( false );
		SetEnableMessage( false );
		EnableAllUI();
	}
	
	/// <summary>
	/// 自分を有効に、無効にする
	/// </summary>
	/// <param name="enable">If set to <c>true</c> enable.</param>
	public static void SetEnableTutorial( bool enable ) {
		_instance._tTutorial.gameObject.SetActive( enable );
	}
	
	/// <summary>
	/// 表示位置を上に設定する
	/// </summary>
	public static void SetAnchorTop() {
		// The message window sits at y -190 from the top anchor here and at y 125 from the bottom
		// anchor in SetAnchorBottom.
		_instance._anchorTutorial.side = UIAnchor.Side.Top;
		_instance._messageWindow.localPosition = new Vector3( 0f, TutorialYFromTop, 0f );
	}
	
	/// <summary>
	/// 表示位置を下に設定する
	/// </summary>
	public static void SetAnchorBottom() {
		_instance._anchorTutorial.side = UIAnchor.Side.Bottom;
		_instance._messageWindow.localPosition = new Vector3( 0f, TutorialYFromBottom, 0f );
	}

	#endregion プロパティ設定
	

	#region ボタン連打制御
	#endregion ボタン連打制御

	#region イベント

	/// <summary>
	/// 1・メッセージボタンが押された時
	/// </summary>
	public void OnClickButtonMessage() {
		// _isClickableMessage turns true one frame after FadeTextIcon starts and false at the
		// first accepted tap, so one tap advances at most one step.
		if( !_isClickableMessage ) { return; }
		_isClickableMessage = false;
		NextStepTutorial();
	} // end OnClickButtonMessage

	/// <summary>
	/// 2・チュートリアルを進める
	/// </summary>
	public static void NextStepTutorial() {
		// Saved at once so progress survives a restart. Past TutorialLastRoom1 (27), ShowTutorial
		// finds no type and hides the tutorial.
		DataManager.Instance.tutorialStep++;
		DataManager.Instance.SaveData();

		// 最後のステップが終わったらもう出さない
		if( DataManager.Instance.tutorialStep > (int)Tutorial.TutorialLastRoom1 ) {
			GoogleAnalytics.TrackPageView( GAEvent.Event.TutorialEnd );
		}
		ShowTutorial();
	} // end NextStepTutorial

	/// <summary>
	/// 3・自動でチュートリアルを進める
	/// </summary>
	/// <param name="tutorialEvent">Tutorial event.</param>
	public static void NextStepTutorialByEvent( Event tutorialEvent ) {
		Event waitEvent;
		// A step without an entry, or a different event, is ignored. For example, at
		// SelectFoodRoom1 (6) only BtnFood moves to step 7, which then waits for OpenFusuma.
		if( !WaitEvents.TryGetValue( (Tutorial)DataManager.Instance.tutorialStep, out waitEvent ) || waitEvent != tutorialEvent ) { return; }
		NextStepTutorial();
	}

	#endregion イベント
	

	#region 主人公シャク

	public static void ChangeShaku( MovieClipBehaviourUtil.Shaku shaku ) {
		// The enum member's name is the movie label, e.g. Wink plays "Wink".
		_instance._mcbShaku.GotoAndPlay( shaku.ToString() );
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
	public static void SetEnableArrowAll( bool enable ) {
		// Shows or hides every arrow and finger under ArrowBase at once.
		NGUITools.SetActiveChildren( _instance._arrowBase.gameObject, enable );
	}
	public static void SetEnableArrow1( bool enable ) { }
	public static void SetEnableArrow2( bool enable ) { }
	public static void SetEnableArrow3( bool enable ) { }
	
	// 指
	public static void SetEnableFinger1( bool enable ) { }
	public static void SetEnableFinger2( bool enable ) { }

	public static void SetEnableTextIcon( bool enable ) {
		_instance._imageTextIcon.gameObject.SetActive( enable );
	}

	public void StartFadeTextIcon() {
		SetEnableTextIcon( true );
		// Started by the name in CoroutineFadeTextIcon, which must equal the iterator method's
		// name.
		this.StartCoroutine( CoroutineFadeTextIcon );
	}

	public void StopFadeTextIcon() { }

	// アイコンが消えて、文字だけ見せて、また出る。出てから1Fでメッセージを押せる
	private IEnumerator FadeTextIcon() {
		// The message becomes tappable only one frame after the step was shown.
		yield return null;
		_isClickableMessage = true;
		while( true ) {
			// Each pass resets the icon to full alpha and fades it out over TimeFadeTextIcon, then
			// waits TimeFadeTextIcon + TimeLookTextIcon (1 s with these constants), until
			// Initialize stops the coroutines.
			_imageTextIcon.alpha = 1f;
			TweenAlpha.Begin( _imageTextIcon.gameObject, TimeFadeTextIcon, 0f );
			yield return new WaitForSeconds( TimeFadeTextIcon + TimeLookTextIcon );
		}
	}

	// メッセージウィンドウ
	public static void SetEnableMessage( bool enable ) {
		_instance._messageWindow.gameObject.SetActive( enable );
	}
	
	// UIの有効化
	public static void SetEnableUI( GameObject uiObj, bool isDraggable = false ) {
		// GetComponentsInChildren skips inactive objects by default, so colliders on hidden
		// children stay as they are. uiObj must not be null.
		foreach( Collider col in uiObj.GetComponentsInChildren<Collider>() ) {
			col.enabled = true;
		}
	}
	
	/// <summary>
	/// 矢印セット
	/// </summary>
	/// <param name="arrow">Arrow.</param>
	/// <param name="x">X.</param>
	/// <param name="y">Y.</param>
	/// <param name="arrowNum">Arrow number.</param>
	/// <param name="duration">Duration.</param>
	public static void SetArrow( Arrow arrow, float x, float y, ArrowNum arrowNum = ArrowNum.Finger1, float duration = 0f ) {
		// The array follows ArrowNum's order, so the enum value is the index, e.g. Finger1 (3)
		// selects _imageFinger1.
		UISprite[] images = { _instance._imageArrow1, _instance._imageArrow2, _instance._imageArrow3, _instance._imageFinger1, _instance._imageFinger2 };
		UISprite image = images[(int)arrowNum];
		image.gameObject.SetActive( true );
		image.transform.localPosition = new Vector3( x, y, 0f );
		image.alpha = 1f;
		// The fingers are the last two ArrowNum members, so this test matches exactly Finger1 and
		// Finger2.
		if( arrowNum >= ArrowNum.Finger1 ) {
			// しばらく押されなければ指が点滅する
			TweenAlpha blink = TweenAlpha.Begin( image.gameObject, _instance.timeSwingArrow, 0.3f );
			// The finger pulses between alpha 1 and 0.3 only after WaitHighlight (3 s) without a
			// tap, each leg lasting timeSwingArrow.
			blink.delay = WaitHighlight;
			blink.style = UITweener.Style.PingPong;
		}
		_instance.SwingArrow( arrow, image, duration );
	}
	
	/// <param name="arrow">Arrow.</param>
	/// <param name="imageArrow">Image arrow.</param>
	/// <param name="duration">Duration.</param>
	public void SwingArrow( Arrow arrow, UISprite imageArrow, float duration = 0f ) {
		// Indexed by Arrow: Top moves up, Right to +x, Bottom down and Left to -x.
		Vector3[] sides = { new Vector3( 0f, 1f, 0f ), new Vector3( 1f, 0f, 0f ), new Vector3( 0f, -1f, 0f ), new Vector3( -1f, 0f, 0f ) };
		this.StartCoroutine( this.SwingArrowLoop( imageArrow.transform, sides[(int)arrow], duration ) );
	}

	// 矢印の側へ加速しながら離れては戻り、少し待つ。durationが0なら止まらない
	private IEnumerator SwingArrowLoop( Transform tArrow, Vector3 side, float duration ) {
		// The position set by SetArrow is the rest point; each swing leaves it and returns to it.
		Vector3 start = tArrow.localPosition;
		float end = Time.time + duration;
		// A duration of 0 or less swings until Initialize stops all coroutines.
		while( duration <= 0f || Time.time < end ) {
			// t grows by deltaTime / timeSwingArrow, so one out-and-back pass takes about
			// timeSwingArrow seconds.
			for( float t = 0f; t < 1f; t += Time.deltaTime / timeSwingArrow ) {
				// rate rises from 0 to 1 and falls back, e.g. t = 0.25 gives 0.5 and t = 0.5 gives
				// 1. With accelSwingArrow 2, t = 0.25 moves a quarter of moveSwingArrow.
				float rate = 1f - Mathf.Abs( 1f - 2f * t );
				tArrow.localPosition = start + side * moveSwingArrow * (float)System.Math.Pow( rate, accelSwingArrow );
				yield return null;
			}
			// The last frame's t falls short of 1, so the arrow is put back exactly at its start
			// before the pause.
			tArrow.localPosition = start;
			yield return new WaitForSeconds( waitSwingArrow );
		}
	}
	
	public static void DisableAllUI() {
		foreach( string path in UIPaths ) {
			// GameObject.Find finds only active objects, so roots of scenes that are not loaded
			// are skipped.
			GameObject root = GameObject.Find( path );
			if( root == null ) { continue; }
			foreach( Collider col in root.GetComponentsInChildren<Collider>() ) {
				// Only colliders that were enabled are recorded, so EnableAllUI restores exactly
				// these. A second call finds them already off and adds nothing twice.
				if( col.enabled ) {
					col.enabled = false;
					_disabledColliders.Add( col );
				}
			}
		}
	}

	public static void EnableAllUI() {
		foreach( Collider col in _disabledColliders ) {
			// Destroyed colliders compare equal to null in Unity, so ones lost in a scene change
			// are skipped.
			if( col != null ) { col.enabled = true; }
		}
		_disabledColliders.Clear();
	}

	public static void SetEnableUIPanelFood( string objName = "" ) {
		// チュートリアル中は開いたごはん欄も押せなくして、objNameだけ押せるようにする
		if( !_instance._tTutorial.gameObject.activeSelf ) { return; }
		// An empty objName leaves the whole opened panel blocked; a name re-enables just that
		// child of FoodWindow.
		DisableAllUI();
		if( objName != "" ) {
			SetEnableUI( GameObject.Find( "Room/UI/PanelFood/FoodWindow/" + objName ) );
		}
	}

	// 開いている共通ダイアログのobjNameを押せるようにする
	public static void SetEnableUICommonDialog( string objName ) {
		// Find returns null while the dialog window is inactive, and then nothing is enabled.
		GameObject obj = GameObject.Find( "CommonPermanent/Dialog/DialogWindow/" + objName );
		if( obj != null ) { SetEnableUI( obj ); }
	} // end SetEnableUICommonDialog

	public static void SetEnableAllUICommonDialog() { }
	
	#endregion アニメーション

	#endregion 矢印

	#region 当たり判定

	public static void EnableAllOjisan( RoomScene roomScene ) { }

	// チュートリアル中の詳細は閉じるボタンだけ押せる
	public static void DisableAllOjisanDetail() {
		if( !_instance._tTutorial.gameObject.activeSelf ) { return; }
		// Everything is blocked first, so that afterward only the detail's close button can be
		// pressed.
		DisableAllUI();
		SetEnableUI( GameObject.Find( "Book/Detail/BtnClose" ) );
	} // end DisableAllOjisanDetail

	public static void EnableRoomFusuma( RoomScene roomScene ) {
		roomScene.ChangeFusumaEnabled( true );
	}

	public static void ClickableRoomFusuma() { }

	#endregion 当たり判定
	
	#region メソッド

	/// <summary>
	/// 説明の始まり。UIを持ってきて会話が完了したら指まで持ってくる。
	/// </summary>
	public static void ShowTutorial() {
		Initialize();
		Tutorial step = (Tutorial)DataManager.Instance.tutorialStep;
		TutorialType type = TutorialType.None;
		// type ends as the last TutorialType whose start step is not after the current step. For
		// example, step 12 (CatchRoom2) is past Room1Start (5) but before Book1Start (17), so it
		// is Room1. Steps past 27 keep None.
		for( int i = 1; i < TypeStartSteps.Length && step <= Tutorial.TutorialLastRoom1; i++ ) {
			if( step >= TypeStartSteps[i] ) { type = (TutorialType)i; }
		}

		// TutorialTypeの名前はシーン名と番号。そのシーンが出ていれば出す
		bool isShow = type != TutorialType.None && type.ToString().TrimEnd( '1', '2' ) == Application.loadedLevelName;
		// The scene name comes from the type's name with its trailing digit trimmed, e.g. Room1
		// and Room2 both need the Room scene loaded.
		SetEnableTutorial( isShow );
		if( isShow ) {
			// The called method's name is "ShowTutorial" plus the type name, so every TutorialType
			// other than None needs a matching method.
			_instance.SendMessage( "ShowTutorial" + type );
		}
	} // end showTutorial

	// 今のステップの文言、指か矢印、押せるUI、シャク
	private void ShowStep() {
		Tutorial step = (Tutorial)DataManager.Instance.tutorialStep;
		// Steps not listed in WaitEvents advance by tapping the message; steps listed there wait
		// for their event.
		bool isMessage = !WaitEvents.ContainsKey( step );
		GameObject target = TargetPaths.ContainsKey( step ) ? GameObject.Find( TargetPaths[step] ) : null;

		SetText();
		SetEnableMessage( true );
		DisableAllUI();
		// The open dialog's OK stays pressable even though all other UI was just blocked.
		SetEnableUICommonDialog( "BtnDialogOK" );
		// The message buttons take taps only on message steps, so on event steps taps reach the UI
		// instead.
		_buttonMessage.collider.enabled = isMessage;
		_buttonTutorial.collider.enabled = isMessage;
		SetAnchorBottom();
		if( target != null ) {
			Vector3 posi = target.transform.position;
			// The message window moves to the top for a target below y = 0 and stays at the bottom
			// otherwise.
			if( posi.y < 0f ) { SetAnchorTop(); }
			if( isMessage ) {
				// A message step only points with Arrow1. An event step shows a blinking finger
				// and re-enables the target's colliders so it can be pressed.
				SetArrow( Arrow.Top, posi.x, posi.y, ArrowNum.Arrow1 );
			} else {
				SetArrow( Arrow.Bottom, posi.x, posi.y );
				SetEnableUI( target );
			}
		}
		if( isMessage ) {
			// A message step blinks the tap icon and makes the protagonist speak every WaitSpeak
			// seconds; an event step plays Wink instead.
			this.StartFadeTextIcon();
			this.StartCoroutine( CoroutineShakuSpeakLoop );
		} else {
			ChangeShaku( MovieClipBehaviourUtil.Shaku.Wink );
		}
	}

	// 一番最初
	public void ShowTutorialFusumaList1() { this.ShowStep(); }
	// おじさんの成長
	public void ShowTutorialRoom1() {
		this.ShowStep();
		// 襖を開けておじさんを叩けるようにする
		if( DataManager.Instance.tutorialStep == (int)Tutorial.CatchRoom2 || DataManager.Instance.tutorialStep == (int)Tutorial.CatchRoom3 ) {
			// At CatchRoom2 and CatchRoom3 the room's doors are enabled so the ojisan can be
			// reached.
			EnableRoomFusuma( GameObject.Find( "Room" ).GetComponent<RoomScene>() );
		}
	}
	// 図鑑再出現
	public void ShowTutorialBook1() {
		this.ShowStep();
		// 図鑑のおじさんを押せるようにする
		if( DataManager.Instance.tutorialStep == (int)Tutorial.DetailBook1 ) {
			// At DetailBook1 the ojisan entries 1 to PageOjisanNum on the book page are made
			// pressable.
			for( int i = 1; i <= BookScene.PageOjisanNum; i++ ) {
				SetEnableUI( GameObject.Find( "Book/Ojisan" + i ) );
			}
		}
	}
	// おじさん図鑑→食材表→戻るボタン→ふすまリスト→使い方共有か褒める
	public void ShowTutorialFusumaList2() { this.ShowStep(); }
	//　4体以上食べるとB1つまむようになる
	public void ShowTutorialRoom2() { this.ShowStep(); }
	#endregion headproc_tutorial
	
	/// <summary>
	/// シャクが・・・する。
	/// </summary>
	public static void SetText() {
		// The step number is the line index, so a step past the file's last line throws.
		_instance._labelMessage.text = _messages[DataManager.Instance.tutorialStep];
	} // end setText

	
	/// <summary>
	/// シャクが数秒ごとに口を開く
	/// </summary>
	public void ShakuSpeak() {
		ChangeShaku( MovieClipBehaviourUtil.Shaku.Speak );
	} // end ShakuSpeak

	/// <summary>
	/// Runs until Initialize stops all coroutines; it is started by the name in
	/// CoroutineShakuSpeakLoop.
	/// </summary>
	private IEnumerator ShakuSpeakLoop() {
		while( true ) {
			this.ShakuSpeak();
			yield return new WaitForSeconds( WaitSpeak );
		}
	}
	
	#region enum
	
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
	/// Each value is the step saved in DataManager and the line index in the messages file, so
	/// inserting or reordering members changes saved progress and the lines shown.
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
	/// Values index TypeStartSteps. Each name is a scene name plus a digit, which ShowTutorial uses
	/// both to match the loaded scene and to call its show method.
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
	/// The order indexes the direction vectors in SwingArrow.
	/// </summary>
	public enum Arrow {
		Top,
		Right,
		Bottom,
		Left
	}
	
	/// <summary>
	/// The order indexes the sprite array in SetArrow, and the fingers must stay last for its
	/// finger test.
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
