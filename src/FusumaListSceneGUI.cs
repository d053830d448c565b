/*
 * Drives the paged fusuma list, with three fusuma per page. It handles paging by buttons or swipe,
 * unlocking with happy points, and zooming a chosen fusuma before its room loads. Awake maps each
 * RoomID to a page child. Start adds progress and lock clips and snaps to the current page. Update
 * then watches the scroll offset and settles on a page. TurnPage starts a SpringPanel whose finish
 * callback clears isRepositionNow, so Update ignores the panel while it moves. The unlock dialog
 * keeps its room in nowDialogRoomID for the Yes handler.
 */
using UnityEngine;
using System.Collections.Generic;

public class FusumaListSceneGUI : MonoBehaviour
{
	/// <summary>
	/// Labels on the per-fusuma unlock clip. Locked rooms show "lock", rooms unlocked earlier jump
	/// to "end", and "unlock" plays when a room is unlocked here.
	/// </summary>
	public const string MovieLabelUnlockLock = "lock";
	public const string MovieLabelUnlockUnLock = "unlock";
	public const string MovieLabelUnlockEnd = "end";

	public const float OpenFusumaX = 15.0f;
	public const float ZoomFusumaScaleX = 1013.0f;
	public const float ZoomFusumaScaleY = 1136.0f;
	public const float ZoomFusumaPosiX = 0.0f;
	public const float ZoomFusumaPosiY = 0.0f;
	/// <summary>
	/// The zoom moves the fusuma to this Z and raises its widget depth to 200, so it draws over the
	/// other fusuma.
	/// </summary>
	public const float ZoomFusumaPosiZ = -3000.0f;
	public const int ZoomFusumaDepth = 200;


	public enum DialogType {
		None = 0,
		ConditionUnlockFusuma,
		ConfirmUnlockFusuma,
	}

	public Transform scroll;
	public Transform scrollPage;
	public Transform grid;
	public Transform gridDummy;
	public Transform page0;
	public Transform page1;
	public Transform page2;

	public UIDraggablePanel draggablePanel;

	/// <summary>
	/// The scrollPage x for page 0. Page n sits at this value minus n*gridCellWidth.
	/// </summary>
	public float scrollPageDefaultX;

	// タップ判定用
	public UIGrid uiGrid;										// タップ判定用グリッド
	public float gridCellWidth;
	public float scrollSpringStrength;					// スワイプのSpring速度
	public float scrollSpringNonAnimation;				// スワイプのSpring速度（アニメーションなし）
	public UICenterOnChild centerOnChild;				// SwipeでCenterの座標をとるComponent
	public SpringPanel.OnFinished onFinished;			// SwipeしてCenteringされた時のイベント
	public float waitCheckXScrollPage;					// チェックスクロールを行うまでのモタつき時間
	/// <summary>
	/// Refreshed every frame while the page is centred, so waitCheckXScrollPage measures how long
	/// the panel has been off-centre.
	/// </summary>
	public float lastCheckXScrollPage;					// 最終チェックスクロールを行った時間
	/// <summary>
	/// Threshold on the horizontal offset. Offsets beyond it turn the page, and smaller ones spring
	/// back to the same page.
	/// </summary>
	public float magnitudeCheckXScrollPage;				// チェックスクロールを行うまでのY座標の差分
	public int displayPageNum;							// 現在表示しているページ数
	public bool isRepositionNow;						// 現在リポジションを行っているかどうか

	public float allowedCenterPageX;					// ページがセンターにいる時に許容できる横座標の差分

	// ページを戻る/進むボタン
	public Transform btnPreviousPage;
	public Transform btnNextPage;

	public int fusumaListPageNum;								// 襖一覧のページ数
	/// <summary>
	/// Filled in Awake and read by InitializeRoomProgress, SelectFusuma and the unlock handler.
	/// </summary>
	private Dictionary<RoomData.RoomID, Transform> dictRoomFusuma;

	// ロック解除条件や演出
	public Transform progressFood;
	public float progressFoodPosiX;
	public float progressFoodPosiY;
	public Transform tMcbUnlock;
	public float mcbUnlockPosiX;
	public float mcbUnlockPosiY;

	public DialogType nowDialogType						= DialogType.None;
	public RoomData.RoomID nowDialogRoomID				= RoomData.RoomID.none;	// ダイアログ表示に用いたRoomIDを保存する

	// ダイアログ
	private Transform dialog;
	private Transform dialogWindow;   
	private Transform btnDialogOK;
	private Transform btnDialogYes;
	private Transform btnDialogNo;
	private Transform infoUnlock;
	private UILabel labelUnlock1;
	private UILabel labelUnlock2;
	private UILabel labelUnlockHappyPoint;
	private UILabel labelUnlockCatchPoint;

	public bool isZoomFusuma							= false;				// 画面が拡大しているかどうか
	private TweenScale _twScaleFusuma;
	private TweenPosition _twPosiFusuma;

	// Use this for initialization
	void Awake()
	{
		// 襖をRoomID順に、1ページ3枚ずつ対応させる
		Transform[] pages = { page0, page1, page2 };
		dictRoomFusuma = new Dictionary<RoomData.RoomID, Transform>();
		for (int i = 0; i < AppConst.MaxRoom; i++)
			dictRoomFusuma.Add((RoomData.RoomID)(i + 1), pages[i / 3].GetChild(i % 3));
		// This one callback is shared by every SpringPanel that TurnPage starts, and it reopens
		// Update's swipe check.
		onFinished = () => { isRepositionNow = false; };
	}

	void Start ()
	{
		InitializeRoomProgress();
		// プレミアムページ（7..9）は6部屋目を開けると選べる
		SetPremiumPageEnabled(DataManager.Instance.roomDataList[(int)RoomData.RoomID.ojisan06 - 1].isUnlocked);
		// Snaps without animation. The page number is unchanged, so no page sound plays.
		TurnPage(displayPageNum, false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (isRepositionNow)
			return;

		// ページの中心からのずれ
		float diffX = scrollPage.localPosition.x - (scrollPageDefaultX - displayPageNum * gridCellWidth);
		if (Mathf.Abs(diffX) <= allowedCenterPageX) {
			lastCheckXScrollPage = Time.time;
			return;
		}
		if (Time.time - lastCheckXScrollPage < waitCheckXScrollPage)
			return;

		// 小さなずれは元のページへ戻す
		int targetPage = displayPageNum;
		// A negative offset means the panel was dragged left, which goes to the next page. A
		// positive offset goes to the previous one.
		if (diffX < -magnitudeCheckXScrollPage)
			targetPage++;
		else if (diffX > magnitudeCheckXScrollPage)
			targetPage--;
		// Clamped to the valid pages. If the target equals the current page, the panel springs
		// back with no sound.
		TurnPage(Mathf.Clamp(targetPage, 0, fusumaListPageNum - 1));
	}

	void OnFinishedShrinkScene()
	{
		isZoomFusuma = false;
	}

	public void InitializeDialog()
	{
	}

	public void CloseDialog()
	{
		DialogManager.CloseDialog();
		nowDialogType = DialogType.None;
		nowDialogRoomID = RoomData.RoomID.none;
	}

	/// <summary>
	/// Opens the shared dialog, hides its food info, initializes it and routes its button events to
	/// this object.
	/// </summary>
	public void OpenDialog()
	{
		DialogManager.OpenDialog();
		DialogManager.SetInfoFoodEnable(false);
		DialogManager.Initialize();
		DialogManager.SetReceiver(gameObject);
	}

	public void DisableBtnDialog()
	{
	}

	public void EnableBtnDialogOK()
	{
	}

	public void EnableBtnDialogYesNo()
	{
	}

	public void InitializeRoomProgress()
	{
		// Adds one progress bar and one lock clip under each fusuma. It runs once from Start, and
		// a second call would add a second set.
		foreach (RoomData room in DataManager.Instance.roomDataList) {
			Transform fusuma = dictRoomFusuma[room.roomID];

			// 捕まえた種類の数（6種類中）
			GameObject progress = (GameObject)Instantiate(progressFood.gameObject);
			progress.transform.parent = fusuma;
			progress.transform.localPosition = new Vector3(progressFoodPosiX, progressFoodPosiY, 0f);
			progress.SetActive(true);
			// Fill is the share of kinds caught, for example 3 of 6 gives 0.5.
			progress.GetComponent<UISprite>().fillAmount = (float)room.CaughtKindCount() / RoomData.OjisanKindCount;

			GameObject mcbUnlock = (GameObject)Instantiate(tMcbUnlock.gameObject);
			mcbUnlock.transform.parent = fusuma;
			mcbUnlock.transform.localPosition = new Vector3(mcbUnlockPosiX, mcbUnlockPosiY, 0f);
			mcbUnlock.SetActive(true);
			mcbUnlock.GetComponent<MovieClipBehaviour>().GotoAndPlay(room.isUnlocked ? MovieLabelUnlockEnd : MovieLabelUnlockLock);
		}
	}

	public void ChangeSceneRoom(RoomData.RoomID targetRoomID)
	{
		AudioManager.PlaySe(AudioManager.SE.SelectRoomClappers);
		DataManager.Instance.selectedRoomID = targetRoomID;
		// Saved before the scene change so the room scene can read selectedRoomID.
		DataManager.Instance.SaveData();
		AppManager.ChangeScene(AppConst.SceneNameRoom);
	}

	private void SelectFusuma(RoomData.RoomID rID)
	{
		// While a fusuma is zooming, other taps are ignored.
		if (isZoomFusuma)
			return;
		if (!DataManager.Instance.roomDataList[(int)rID - 1].isUnlocked) {
			OpenDialogUnlock(rID);
			return;
		}
		// The fusuma's own tween components are reused by OpenScaleWindow and CloseScaleWindow.
		_twScaleFusuma = dictRoomFusuma[rID].GetComponent<TweenScale>();
		_twPosiFusuma = dictRoomFusuma[rID].GetComponent<TweenPosition>();
		TutorialManager.NextStepTutorialByEvent(TutorialManager.Event.FusumaPlant);
		OpenScaleWindow();
		// Set after the zoom starts. The room scene loads when the scale tween finishes.
		_twScaleFusuma.onFinished = (tween) => ChangeSceneRoom(rID);
	}

	public void OnClickFusuma1()
	{
		SelectFusuma(RoomData.RoomID.ojisan01);
	}

	public void OnClickFusuma2()
	{
		SelectFusuma(RoomData.RoomID.ojisan02);
	}

	public void OnClickFusuma3()
	{
		SelectFusuma(RoomData.RoomID.ojisan03);
	}

	public void OnClickFusuma4()
	{
		SelectFusuma(RoomData.RoomID.ojisan04);
	}

	public void OnClickFusuma5()
	{
		SelectFusuma(RoomData.RoomID.ojisan05);
	}

	public void OnClickFusuma6()
	{
		SelectFusuma(RoomData.RoomID.ojisan06);
	}

	public void OnClickFusuma7()
	{
		SelectFusuma(RoomData.RoomID.ojisan07);
	}

	public void OnClickFusuma8()
	{
		SelectFusuma(RoomData.RoomID.ojisan08);
	}

	public void OnClickFusuma9()
	{
		SelectFusuma(RoomData.RoomID.ojisan09);
	}

	public void TurnPage(int targetPage, bool isAnimation = true)
	{
		// The page sound plays only when the page actually changes.
		if (targetPage != displayPageNum)
			AudioManager.PlaySe(AudioManager.SE.TurnPage);
		displayPageNum = targetPage;
		isRepositionNow = true;
		Vector3 posi = scrollPage.localPosition;
		// Springs to the page's x. The strength chooses animated or near-instant movement, and the
		// finish callback clears isRepositionNow.
		SpringPanel.Begin(scrollPage.gameObject, new Vector3(scrollPageDefaultX - targetPage * gridCellWidth, posi.y, posi.z),
			isAnimation ? scrollSpringStrength : scrollSpringNonAnimation).onFinished = onFinished;
		RedisplayPageInfo();
	}

	public void RedisplayPageInfo()
	{
		// The arrow buttons are hidden at the first and last page. The previous and next handlers
		// rely on this, since they do not clamp.
		btnPreviousPage.gameObject.SetActive(displayPageNum > 0);
		btnNextPage.gameObject.SetActive(displayPageNum < fusumaListPageNum - 1);
	}

	public void OnClickBtnPreviousPage()
	{
		TurnPage(displayPageNum - 1);
	}

	public void OnClickBtnNextPage()
	{
		TurnPage(displayPageNum + 1);
	}

	public void OpenDialogUnlock(RoomData.RoomID rID)
	{
		int unlockPoint = DataManager.Instance.roomDataList[(int)rID - 1].unlockPoint;
		nowDialogRoomID = rID;
		OpenDialog();
		// For unlockPoint 300 and happyPoint 120, the text shows 300 needed and 180 to go, with
		// only OK. Otherwise it asks to spend the points with Yes and No.
		if (LuvPowerManager.happyPoint < unlockPoint) {
			nowDialogType = DialogType.ConditionUnlockFusuma;
			DialogManager.SetText("この襖を開けるには\nハッピーポイントが" + unlockPoint + "必要よ。\nあと" + (unlockPoint - LuvPowerManager.happyPoint) + "ね！");
			DialogManager.EnableBtnDialogOK();
		} else {
			nowDialogType = DialogType.ConfirmUnlockFusuma;
			DialogManager.SetText("ハッピーポイントを" + unlockPoint + "使って\nこの襖を開けますか？");
			DialogManager.EnableBtnDialogYesNo();
		}
	}

	public void OnClickBtnDialogOK()
	{
		CloseDialog();
	}

	public void OnClickBtnDialogNo()
	{
		CloseDialog();
	}

	public void OnClickBtnDialogYes()
	{
		RoomData room = DataManager.Instance.roomDataList[(int)nowDialogRoomID - 1];
		// The points were compared when the dialog opened, and this handler subtracts without
		// comparing again.
		LuvPowerManager.happyPoint -= room.unlockPoint;
		room.isUnlocked = true;
		GUIHeaderManager.RedisplayPoint();
		DataManager.Instance.SaveData();

		GoogleAnalytics.TrackPageView(GAEvent.Event.UnlockFusuma);
		// Rooms ojisan07 and later also log the premium unlock.
		if (room.roomID >= RoomData.RoomID.ojisan07)
			GoogleAnalytics.TrackPageView(GAEvent.Event.UnlockPremium);
		// Unlocking room 6 enables the premium page straight away.
		if (room.roomID == RoomData.RoomID.ojisan06)
			SetPremiumPageEnabled(true);

		// Plays "unlock" on the first MovieClipBehaviour under this fusuma.
		dictRoomFusuma[room.roomID].GetComponentInChildren<MovieClipBehaviour>().GotoAndPlay(MovieLabelUnlockUnLock);
		CloseDialog();
	}

	public void SetPremiumPageEnabled(bool isEnabled)
	{
		// A locked premium state disables page2 through its NGUIChildDisable component.
		page2.GetComponent<NGUIChildDisable>().SetDisable(!isEnabled);
	}

	public void OpenScaleWindow()
	{
		isZoomFusuma = true;
		AudioManager.PlaySe(AudioManager.SE.SelectRoomBell);

		// 手前に出して画面いっぱいに拡大する
		_twScaleFusuma.GetComponent<UIWidget>().depth = ZoomFusumaDepth;
		// Each "from" is the current value, so the zoom starts wherever the fusuma is.
		_twScaleFusuma.from = _twScaleFusuma.transform.localScale;
		_twScaleFusuma.to = new Vector3(ZoomFusumaScaleX, ZoomFusumaScaleY, 1f);
		_twPosiFusuma.from = _twPosiFusuma.transform.localPosition;
		_twPosiFusuma.to = new Vector3(ZoomFusumaPosiX, ZoomFusumaPosiY, ZoomFusumaPosiZ);
		// Play forward and then Reset restart each tween from its "from" value.
		_twScaleFusuma.Play(true);
		_twScaleFusuma.Reset();
		_twPosiFusuma.Play(true);
		_twPosiFusuma.Reset();
	}

	public void CloseScaleWindow(System.Action action)
	{
		// Replaces the callback set by SelectFusuma and plays both tweens in reverse. When the
		// shrink ends, isZoomFusuma clears and the caller's action runs.
		_twScaleFusuma.onFinished = (tween) => {
			OnFinishedShrinkScene();
			action();
		};
		_twScaleFusuma.Play(false);
		_twPosiFusuma.Play(false);
	}
}
