using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The room list: paged door thumbnails, unlock dialogs and the zoom into a chosen door.
/// </summary>
public class FusumaListSceneGUI : MonoBehaviour
{
	/// <summary>
	/// Frame labels used by the unlock clip. They must match the labels in the movie.
	/// </summary>
	public const string MovieLabelUnlockLock = "lock";
	public const string MovieLabelUnlockUnLock = "unlock";
	public const string MovieLabelUnlockEnd = "end";

	/// <summary>
	/// Zooming a door tweens it to 1013×1136 at (0, 0, -3000) and raises it to depth 200. The -3000
	/// z places it in front of the other pages.
	/// </summary>
	public const float OpenFusumaX = 15.0f;
	public const float ZoomFusumaScaleX = 1013.0f;
	public const float ZoomFusumaScaleY = 1136.0f;
	public const float ZoomFusumaPosiX = 0.0f;
	public const float ZoomFusumaPosiY = 0.0f;
	public const float ZoomFusumaPosiZ = -3000.0f;
	public const int ZoomFusumaDepth = 200;


	/// <summary>
	/// None means no dialog is open. nowDialogRoomID records which room the open dialog belongs to.
	/// </summary>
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
	/// The x position of the scroll page at page 0. Other page positions are measured from it.
	/// </summary>
	public float scrollPageDefaultX;

	// タップ判定用
	public UIGrid uiGrid;										// タップ判定用グリッド
	/// <summary>
	/// One page width. Page n is centred at about scrollPageDefaultX - n × gridCellWidth.
	/// </summary>
	public float gridCellWidth;
	public float scrollSpringStrength;					// スワイプのSpring速度
	public float scrollSpringNonAnimation;				// スワイプのSpring速度（アニメーションなし）
	public UICenterOnChild centerOnChild;				// SwipeでCenterの座標をとるComponent
	public SpringPanel.OnFinished onFinished;			// SwipeしてCenteringされた時のイベント
	/// <summary>
	/// A page check waits until the drag has settled this long and the movement is under
	/// magnitudeCheckXScrollPage, so small jitters do not flip pages.
	/// </summary>
	public float waitCheckXScrollPage;					// チェックスクロールを行うまでのモタつき時間
	public float lastCheckXScrollPage;					// 最終チェックスクロールを行った時間
	public float magnitudeCheckXScrollPage;				// チェックスクロールを行うまでのY座標の差分
	public int displayPageNum;							// 現在表示しているページ数
	/// <summary>
	/// True while the grid is repositioning. Page turns started during that time would fight the
	/// spring.
	/// </summary>
	public bool isRepositionNow;						// 現在リポジションを行っているかどうか

	/// <summary>
	/// The tolerance used to count a page as centred. If it is too small, a page may never read as
	/// settled.
	/// </summary>
	public float allowedCenterPageX;					// ページがセンターにいる時に許容できる横座標の差分

	// ページを戻る/進むボタン
	public Transform btnPreviousPage;
	public Transform btnNextPage;

	/// <summary>
	/// Page count. displayPageNum should stay within 0 .. fusumaListPageNum - 1.
	/// </summary>
	public int fusumaListPageNum;								// 襖一覧のページ数
	private Dictionary<RoomData.RoomID, Transform> dictRoomFusuma;

	// ロック解除条件や演出
	public Transform progressFood;
	public float progressFoodPosiX;
	public float progressFoodPosiY;
	public Transform tMcbUnlock;
	public float mcbUnlockPosiX;
	public float mcbUnlockPosiY;

	public DialogType nowDialogType						= DialogType.None;
	/// <summary>
	/// RoomID.none means no room is tied to the dialog.
	/// </summary>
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

	/// <summary>
	/// True while a door is zoomed. The scale and position tweens are kept so they can be run back
	/// in reverse.
	/// </summary>
	public bool isZoomFusuma							= false;				// 画面が拡大しているかどうか
	private TweenScale _twScaleFusuma;
	private TweenPosition _twPosiFusuma;

	// Use this for initialization
	void Awake()
	{
	}

	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void OnFinishedShrinkScene()
	{
	}

	public void InitializeDialog()
	{
	}

	public void CloseDialog()
	{
	}

	public void OpenDialog()
	{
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
	}

	/// <summary>
	/// Leaves the list for the chosen room.
	/// </summary>
	public void ChangeSceneRoom(RoomData.RoomID targetRoomID)
	{
	}

	/// <summary>
	/// The nine door handlers each map one fixed button to a room.
	/// </summary>
	public void OnClickFusuma1()
	{
	}

	public void OnClickFusuma2()
	{
	}

	public void OnClickFusuma3()
	{
	}

	public void OnClickFusuma4()
	{
	}

	public void OnClickFusuma5()
	{
	}

	public void OnClickFusuma6()
	{
	}

	public void OnClickFusuma7()
	{
	}

	public void OnClickFusuma8()
	{
	}

	public void OnClickFusuma9()
	{
	}

	/// <summary>
	/// With isAnimation false, uses scrollSpringNonAnimation, so the jump happens without a visible
	/// slide.
	/// </summary>
	public void TurnPage(int targetPage, bool isAnimation = true)
	{
	}

	public void RedisplayPageInfo()
	{
	}

	public void OnClickBtnPreviousPage()
	{
	}

	public void OnClickBtnNextPage()
	{
	}

	public void OpenDialogUnlock(RoomData.RoomID rID)
	{
	}

	public void OnClickBtnDialogOK()
	{
	}

	public void OnClickBtnDialogNo()
	{
	}

	public void OnClickBtnDialogYes()
	{
	}

	public void SetPremiumPageEnabled(bool isEnabled)
	{
	}

	public void OpenScaleWindow()
	{
	}

	/// <summary>
	/// action runs after the shrink finishes, so a scene change does not cut the tween short.
	/// </summary>
	public void CloseScaleWindow(System.Action action)
	{
	}
}
