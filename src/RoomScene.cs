/*
 * Runs a room. Figures (ojisan) appear while the fusuma is open, and tapping one until caught
 * earns happy points and combos. An obasan can appear over a figure and must be tapped away. Start
 * restores saved room state, picks random grid cells, places items, restores figures and food, and
 * then polls the fusuma every 0.2 s. Pulling the fusuma far enough tweens it open and starts the
 * generator coroutines, and pulling it back stops them and closes it. Figures live in ojisanDatas
 * keyed by slot number from 1. Changes are mirrored into DataManager's roomData and saved. Times
 * are Unix seconds from NowTimestamp.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RoomScene : MonoBehaviour
{
	public enum GridType {
		None = 0,
		Food,						// 餌用のグリッド
		Hidden,						// おじさん隠し用のグリッド
	}

	/// <summary>
	/// This is only how often the generator checks. Births follow nextOjisanTimestamp.
	/// </summary>
	public const float WaitOjisanGenerator				= 1.0f;						// おじさん生成の更新間隔
	/// <summary>
	/// These names are used with StartCoroutine and StopCoroutine as strings, so they must match
	/// the method names.
	/// </summary>
	public const string CoroutineOjisanGenerator		= "OjisanGenerator";		// おじさん生成更新のコルーチンキー

	public const float WaitObasanGenerator				= 1.0f;						// おばさん生成の更新間隔
	public const string CoroutineObasanGenerator		= "ObasanGenerator";		// おばさん生成更新のコルーチンキー
	
	public const float WaitCheckFusuma					= 0.2f;						// 襖の状態を監視する間隔

	public const float OjisanInterval					= 10.0f;					// おじさん生成の基本間隔（秒）
	public const float ObasanInterval					= 60.0f;					// 襖が開いていた累積時間がこれを超えるとおばさんが出る

	public const string MovieLabelFoodOpen				= "open";
	public const string MovieLabelFoodClose				= "close";
	public const string MovieLabelFoodFullOpen			= "full_open";
	
	public const float WaitFusumaClose					= 1.0f;						// 襖を閉じるまでの設置からの時間
	public const float DurationFusumaClose				= 1.0f;						// 襖を閉じる時間

	public const float WaitFoodEnable					= 0.2f;						// Foodを投與できるようになるまでの時間
	public const string CoroutineFoodOpen				= "FoodOpen";				// Foodのコルーチンキー
	
	public const float WaitOffObasan					= 0.3f;						// おばさんのコルーチンを待つ時間

	public const float OjisanBornPosiX					= 4.0f;

	public const string MovieClipNameLight				= "OjisanLight";
	public const float MaxWhiteOjisanIconAlpha			= 0.7f;

	public const int MaxRoomItem						= 4;						// 部屋に飾れるアイテム上限

	/// <summary>
	/// A 12 × 10 grid, 120 cells in all, over x -3..3 and y -3.35..1.7. Each cell is 0.5 wide and
	/// 0.505 tall.
	/// </summary>
	public const int GridSplitX							= 12;
	public const int GridSplitY							= 10;
	public const float MinX								= -3.0f;
	public const float MaxX								= 3.0f;
	public const float MinY								= -3.35f;
	public const float MaxY								= 1.7f;
	/// <summary>
	/// Grid positions are multiplied by this, so figures and items use the middle half of the area.
	/// A cell centre at x 2.75 becomes 1.375.
	/// </summary>
	public const float RateGridRandomMovable			= 0.5f;						// 部屋の移動可能領域に対する、おじさんたちの移動可能領域

	/// <summary>
	/// Minimum spacings for PickGridNums. Since each is positive, no cell can be picked twice.
	/// </summary>
	public const float DistanceFoodGrid					= 1.0f;						// 他のFoodのグリッドから最低限離す距離
	public const float DistanceFoodInsideGrid			= 0.4f;						// 他のFoodの画像から最低限離す距離
	public const float DistanceHiddenGrid				= 0.8f;						// 他のおじさんの画像から最低限離す距離
	
	public const float NotHiddenItemZ					= 0.0f;						// おじさんが隠れていない状態のItemのZ座標

	// シーン遷移に必要な、部屋情報
	public RoomData.RoomID roomID						= RoomData.RoomID.ojisan01;

	// シーン上の要素
	public Transform room;
	public Transform panelRoom;																// SpringPanelはオブジェクトに付与

	// おじさんの発生源
	public bool isFusumaFullyClose						= false;		// 襖閉じる可能判定のフラグ
	/// <summary>
	/// Unix seconds, also copied to roomData.nextOjisanTime.
	/// </summary>
	public long nextOjisanTimestamp						= 0;			// おじさんが次に生成される時間
	public bool isAutoClose								= false;		// 時間経過で襖が勝手に閉まっている状態かどうか

	// グリッド設定
	public Transform fusumaLeft;
	public Transform fusumaRight;

	public Transform gridFusumaLeft;
	public Transform gridFusumaRight;

	public BoxCollider boxFusumaLeft;
	public BoxCollider boxFusumaRight;

	public UIPanel panelFusumaLeft;
	public UIPanel panelFusumaRight;

	public float fusumaWidth;									// 襖の幅
	public float fusumaCheckOpenPercentage;						// 襖が開ききったと判定されるパーセンテージ
	public float fusumaCheckFullyCloseX;						// 襖が完全に閉じた照合をするためのXの座標
	public float fusumaCheckOpenX;								// 襖が開ききったと判定されるXの座標
																// 襖が開きと判定された際に、
																// 自動的に襖を再び閉じる
	public float fusumaReClosePercentage;						// fusumaWidthから、当比率分だけ移動した際に、
																// 自動的に襖を再び閉じる。


	public TweenPosition twPosiL;
	public TweenPosition twPosiR;

	public UISprite fusumaLeftBG;													// fusumaの外側の絵
	public UISprite fusumaRightBG;													// fusumaの外側の絵

	public UISprite roomBG;															// 部屋の背景の絵

	public Transform roomItem;														// 左右の襖の内側のオブジェクト

	public Transform ojisanRoot;															// nullを利用して、おじさんたちが巡回する際の基点を定めるオブジェクト
	public Transform ojisan;																// インスタンス用おじさん
	public Transform ojisanEffect;															// おじさん出現演出の煙（ユストラしょん）
	public Transform ojisans;																// おじさんの複製対象をまとめておくオブジェクト
	public Transform ojisanLight;															// Fusumaオープン成功時のライト演出
	public Transform obasan;																// アンチおばさん

	// UI
	public Transform btnFood;
	public Transform btnFoodImage;
	public UISlider progressFood;

	/// <summary>
	/// Holds a value only during a tap and is set back to -1 afterwards.
	/// </summary>
	public int touchOjisanRootID							= -1;							// おじさんがタッチされたときに一時的に指定する、おじさんRootID
	public int caughtOjisanID								= -1;							// おじさんが捉えられた際に、刷られたおじさんの生成番号。

 	public int touchObasanID								= -1;							// おばさんがタッチされたときに一時的に指定する、おばさんRootID
	public OjisanBehaviour caughtOjisanBehaviour			= null;						// おじさんが捉えられた際に、捉えられたおじさんのOjisanBehaviourを保持する
	public int caughtObasanID								= -1;							// おじさんが捉えられた際に、刷られたおばさんの生成番号。
	public ObasanBehaviour caughtObasanBehaviour			= null;						// おじさんが捉えられた際に、捉えられたおばさんのObasanBehaviourを保持する
	public float mousePosiZ;														// anyMouseDownOrTouch()で得たZ軸デフォルト値の保存用。シーンタップ時に、CaughtOjisan処理の中でしか利用しないので、保存させるための変数。
	/// <summary>
	/// Used as the raycast length from the camera ray's origin, and also as the Z step in the item
	/// Z methods.
	/// </summary>
	public float laycastDistance							= 0.2f;							// おじさんをタッチ判定

	public int comboCounter									= 0;							// おじさん捕獲のコンボ数
	public float lastCatchTime								= 0.0f;							// おじさん捕獲の最終（最後accelerator()呼び出し）時間
	public float comboWaitDisplayTime						= GameConstant.ComboWaitDisplayTime;				// おじさん捕獲の後にハッピーポイント値が消えるまでの時間

	// おじさん捕獲時の演出
	public Transform tHappyPoint;
	public Transform tCatchPoint;
	public Transform tOjisanIcon;
	public Transform tWhiteOjisanIcon;
	public UISprite imageWhiteOjisanIcon;

	// 文字点滅の演出
	public float waitStartChangePointLoop;
	public float waitChangePointLoop;
	public float timeChangePointLoop;

	// スケールを大きくして、ぴょんっと表示する演出
	public float waitStartScaleHappyPoint;
	public float rateScaleHappyPointX;

	public float rateScaleHappyPointY;
	

	public float rateScaleCatchPointX;
	public float rateScaleCatchPointY;
	
	public float rateScaleOjisanIconX;
	public float rateScaleOjisanIconY;

	/// <summary>
	/// A Time.time value. ChangeFood won't restart the lid animation before it.
	/// </summary>
	public float nextEnableFoodOpen							= 0.0f;

	public float waitFoodOpen								= 1.0f;							// 食事を与えられるまでの待ち時間
	public float timeFoodOpen								= 1.5f;							// 食事を開ける演出の時間
	public float timeFoodOpenBound							= 1.0f;							// 食事を開けた後、バウンドするまでの時間

	public float foodOpenMoveY								= 100.0f;						// 食事を開けたさいに何ピクセル移動するか
	public float foodOpenMoveBoundY							= -50.0f;						// 食事を開けた後、バウンドで何ピクセル沈むか
	public float foodOpenBoundMaxAngle						= 5.0f;						// 食事を開けた後オーバーアクションで傾ける最大角度

	public float lastObasanTime								= 0.0f;							// 最後におばさんが引っかかったタイミング

	// おじさん、おばさん生成用のパラメータ
	public double elapsedFusumaOpened						= 0;							// 襖が開かれていた累積時間
	// おじさん、おばさんが生成されない時間帯 → 開始時刻、終了時刻ともに、当日の0時であり、よしなに足す必要がある。
	public long todayObasanNotGenerateStartTime				= GameConstant.TimeTodayObasanNotGenerateStart;
	public long todayObasanNotGenerateEndTime				= GameConstant.TimeTodayObasanNotGenerateEnd;
	public long tomorrowObasanNotGenerateStartTime			= GameConstant.TimeTomorrowObasanNotGenerateStart;
	public long tomorrowObasanNotGenerateEndTime			= GameConstant.TimeTomorrowObasanNotGenerateEnd;

	/// <summary>
	/// 12 × 10 = 120 cells.
	/// </summary>
	public int maxGrid										= RoomScene.GridSplitX * RoomScene.GridSplitY;

	public List<int> foodGridNums;
	public List<int> foodInsideGridNums;
	public List<int> hiddenGridNums;
	/// <summary>
	/// Every cell not in hiddenGridNums. New figures spawn only on these.
	/// </summary>
	public List<int> openGridNums;

	public float splitValX;
	public float splitAddValX;

	public float splitValY;
	public float splitAddValY;

	public float defZ;
	public float zRate;

	// シーンに必要な変数
	public RoomSceneGUI roomSceneGUI;
	public FusumaGUI fusumaGUI;
	public OjisanGenerator ojisanGeneratorGUI;
	public RoomCommon roomCommon;
	/// <summary>
	/// Slot n is stored at index n-1 here and under key n in ojisanDatas. obasanDatas uses the slot
	/// of the figure it covers.
	/// </summary>
	public RoomHidden hidden = new RoomHidden();
	public List<RoomOjisan> roomOjisanList = new List<RoomOjisan>();
	public Dictionary<int, OjisanBehaviour> ojisanDatas = new Dictionary<int, OjisanBehaviour>();
	public Dictionary<int, ObasanBehaviour> obasanDatas = new Dictionary<int, ObasanBehaviour>();

	/// <summary>
	/// Set so that NowTimestamp equals the clock time at the moment Start ran.
	/// </summary>
	private long _startTimestamp;							// シーン開始時の時刻（Time.timeを引いたもの）
	private float _fusumaOpenedTime;						// 襖の開いている時間を数え始めた時間

	/// <summary>
	/// The current time in Unix seconds: the clock at scene start plus the game time since.
	/// </summary>
	public long NowTimestamp { get { return _startTimestamp + (long)Time.time; } }
	
	// initialize
	void Awake()
	{
	}

	void Start ()
	{
		// 選択中の部屋
		roomID = DataManager.Instance.selectedRoomID;
		RoomData roomData = DataManager.Instance.roomData;
		// point: この入室で得たハッピーポイント、totalPoint: 入室時のハッピーポイント
		roomData.point = 0;
		roomData.totalPoint = DataManager.Instance.Point;
		// Subtracting the current Time.time makes NowTimestamp match the clock from now on.
		_startTimestamp = System.DateTimeOffset.Now.ToUnixTimeSeconds() - (long)Time.time;
		AppManager.Instance.state = AppManager.State.Start;
		isFusumaFullyClose = true;
		elapsedFusumaOpened = roomData.elapsedFusumaOpened;
		// Slots are made for the largest capacity level, which GenerateOjisan may allow.
		for (int i = 0; i < AppConst.StatusRoomOjisanCountLebel3; i++)
			roomOjisanList.Add(new RoomOjisan());

		// Order matters. GridPosition needs the cell sizes from InitializeGrid, and room items and
		// figures use the cell lists built next.
		InitializeGrid();
		InitializeGridNums();
		InitializeRoomItem();
		InitializeMCBItem();
		InitializeRoomOjisan();
		InitializeFood();
		CalcObasanNotGenerateTime();
		// Polls the fusuma for the whole time the scene runs.
		StartCoroutine(CheckFusumaLoop());
	}
	
	// Update is called once per frame
	void Update ()
	{
		// タップでおじさんを捕まえる
		if (Input.GetMouseButtonDown(0))
			CheckCatchOjisan(Input.mousePosition, true);

		// Runs every frame, so food expiry is handled within a frame of running out.
		SetProgressFood();
	}

	// 襖が開いている間に寝ていた時間の分もおじさんが生まれる
	void OnApplicationPause(bool pauseStatus)
	{
		// On resume with the fusuma open, the next birth moves earlier by the time since
		// lastSleepDate. After 300 s away it is 300 s earlier, so the generator catches up on the
		// missed births.
		if (!pauseStatus && !isFusumaFullyClose)
			nextOjisanTimestamp -= System.DateTimeOffset.Now.ToUnixTimeSeconds() - new System.DateTimeOffset(DataManager.Instance.lastSleepDate).ToUnixTimeSeconds();
	}

	IEnumerator CheckFusumaLoop()
	{
		while (true)
		{
			CheckFusuma();
			yield return new WaitForSeconds(WaitCheckFusuma);
		}
	}

	public void InitializeGrid()
	{
		// 1マスの幅と高さ、その半分（マスの中心）
		splitValX = (MaxX - MinX) / GridSplitX;
		splitAddValX = splitValX * 0.5f;
		splitValY = (MaxY - MinY) / GridSplitY;
		splitAddValY = splitValY * 0.5f;
	}

	// マス番号の中心の座標
	public Vector3 GridPosition(int gridNum)
	{
		// Row-major from the bottom left. Cell 13 is column 1, row 1, giving x = -3 + 0.5 + 0.25 =
		// -2.25 and y = -3.35 + 0.505 + 0.2525 = -2.5925.
		return new Vector3(MinX + splitValX * (gridNum % GridSplitX) + splitAddValX, MinY + splitValY * (gridNum / GridSplitX) + splitAddValY, 0f);
	}

	/// <summary>
	/// Looks whether a figure can hide behind a room item.
	/// </summary>
	public void CheckHidden()
	{
		// おじさんが近くに居るアイテムは手前に出して隠す
		foreach (HiddenItemBehaviour item in roomItem.GetComponentsInChildren<HiddenItemBehaviour>())
		{
			// The item counts as hiding if any live figure is within DistanceHiddenGrid in world x
			// and y. Z is dropped by the Vector2 casts.
			bool isHidden = false;
			foreach (OjisanBehaviour ojisanBehaviour in ojisanDatas.Values)
				isHidden |= Vector3.Distance((Vector2)ojisanBehaviour.transform.position, (Vector2)item.transform.position) < DistanceHiddenGrid;
			// SetIsHiddenItem acts only when the value changes.
			item.SetIsHiddenItem(isHidden);
		}
	}

	public void InitializeGridNums()
	{
		foodGridNums = PickGridNums(DistanceFoodGrid);
		foodInsideGridNums = PickGridNums(DistanceFoodInsideGrid);
		hiddenGridNums = PickGridNums(DistanceHiddenGrid);
		// 隠れ用以外のマスは空き
		openGridNums = new List<int>();
		// Cells used for hiding items are excluded, so new figures never spawn on an item's cell.
		for (int i = 0; i < maxGrid; i++)
			if (!hiddenGridNums.Contains(i))
				openGridNums.Add(i);
	}

	// 互いにdistance以上離れたマスを無作為に選ぶ
	List<int> PickGridNums(float distance)
	{
		// Draws maxGrid random cells and keeps each one at least distance from all kept so far.
		// The first draw is always kept, and the count varies from run to run. At distance 1.0,
		// cells two columns apart (1.0) qualify and neighbours (0.5) do not.
		List<int> gridNums = new List<int>();
		for (int i = 0; i < maxGrid; i++)
		{
			int gridNum = UnityEngine.Random.Range(0, maxGrid);
			if (gridNums.TrueForAll(num => Vector3.Distance(GridPosition(num), GridPosition(gridNum)) >= distance))
				gridNums.Add(gridNum);
		}
		return gridNums;
	}

	public void InitializeMCBItem()
	{
		// The true argument includes inactive children, which are then activated.
		foreach (MovieClipBehaviour movie in gridFusumaLeft.GetComponentsInChildren<MovieClipBehaviour>(true))
		{
			SetEnabled(movie, true);
			SetParentXLeft(movie);
			SetNotHiddenItemZ(movie);
		}
		foreach (MovieClipBehaviour movie in gridFusumaRight.GetComponentsInChildren<MovieClipBehaviour>(true))
		{
			SetEnabled(movie, true);
			SetParentXRight(movie);
			SetNotHiddenItemZ(movie);
		}
	}

	public void SetEnabled(MovieClipBehaviour movie, bool enabled)
	{
		movie.gameObject.SetActive(enabled);
	}

	// 左の襖のアイテムは部屋の左半分に置く
	public void SetParentXLeft(MovieClipBehaviour movie)
	{
		// Forces x negative whatever its sign was, so 1.2 and -1.2 both become -1.2. The
		// right-side version forces it positive.
		movie.parent.localPosition = new Vector3(-Mathf.Abs(movie.parent.localPosition.x), movie.parent.localPosition.y, movie.parent.localPosition.z);
	}

	public void SetParentXRight(MovieClipBehaviour movie)
	{
		movie.parent.localPosition = new Vector3(Mathf.Abs(movie.parent.localPosition.x), movie.parent.localPosition.y, movie.parent.localPosition.z);
	}

	public void InitializeRoomItem()
	{
		// 隠れられるアイテムを隠れ用のマス（おじさんの動ける範囲）に置く
		HiddenItemBehaviour[] items = roomItem.GetComponentsInChildren<HiddenItemBehaviour>(true);
		// Places at most four items, each on its own hidden cell. hiddenGridNums needs at least as
		// many entries as the items placed.
		for (int i = 0; i < items.Length && i < MaxRoomItem; i++)
			items[i].transform.parent.localPosition = GridPosition(hiddenGridNums[i]) * RateGridRandomMovable;
	}

	//　おじさんが隠れられるアイテムのZ軸の位置を考慮してセット
	public void SetHiddenItemZ(MovieClipBehaviour mcbItem)
	{
		// 親のグリッドによって左右どちらに属する襖かを判定する
		if(roomSceneGUI.mcbFusumaLeft.gameObject.activeInHierarchy && mcbItem.gameObject.transform.parent == mcbItem.parent.parent.parent.FindChild("GridLeft")){
			// 部屋側　お片付けボタン設置後
			mcbItem.gameObject.transform.localPosition =
			new Vector3(
				1.0f,
				1.0f,
				(Mathf.Sign(mcbItem.gameObject.transform.localPosition.z) == -1.0f ?
					(this.laycastDistance * 1.0f) :
					(this.laycastDistance * -1.0f)
					)+0.5f
				);
		}else if(roomSceneGUI.mcbFusumaRight.gameObject.activeInHierarchy && mcbItem.gameObject.transform.parent == mcbItem.parent.parent.parent.FindChild("GridRight")){
			// 部屋側　お片付けボタン設置後
			mcbItem.gameObject.transform.localPosition =
			new Vector3(
				1.0f,
				1.0f,
				(Mathf.Sign(mcbItem.gameObject.transform.localPosition.z) == -1.0f ?
					(this.laycastDistance * 1.0f) :
					(this.laycastDistance * -1.0f)
					)+0.5f
			);
		}else{
			// 部屋側　お片付けボタン設置後
			mcbItem.gameObject.transform.localPosition =
			new Vector3(
				1.0f,
				1.0f,
				(Mathf.Sign(mcbItem.gameObject.transform.localPosition.z) == -1.0f ?
					(this.laycastDistance * 1.0f) :
					(this.laycastDistance * -1.0f)
					)+0.5f-(this.laycastDistance*1.4f)
			);
		}
	}
	//　通常
	public void SetNotHiddenItemZ(MovieClipBehaviour mcbItem)
	{
		// 親のグリッドによって左右どちらに属する襖かを判定する
		if( mcbItem.gameObject.transform.parent == mcbItem.parent.parent.parent.FindChild("GridLeft") ) {
			// With the default laycastDistance of 0.2, items under GridLeft get z 0.5 and all
			// others get 0.5 - 0.28 = 0.22. Both x and y are set to 1.
			mcbItem.gameObject.transform.localPosition =
			new Vector3(
				1.0f,
				1.0f,			
				NotHiddenItemZ+0.5f
				);
		} else {
			// 右側
			mcbItem.gameObject.transform.localPosition =
			new Vector3(
				1.0f,
				1.0f,			
                NotHiddenItemZ+0.5f-(this.laycastDistance*1.4f)
				);
		}
	}

	public void CheckCatchOjisan(Vector3 mousePosi, bool isTouchBegan = false)
	{
		// 捕獲の演出中は叩けない
		if (AppManager.Instance.state != AppManager.State.Start)
			return;

		// The ray only reaches laycastDistance past its origin, so only colliders that near are
		// hit.
		Ray ray = Camera.main.ScreenPointToRay(mousePosi);
		mousePosiZ = ray.origin.z;
		RaycastHit hit;
		if (!Physics.Raycast(ray, out hit, laycastDistance))
			return;

		// An obasan is checked first, so it takes the tap even when it covers a figure.
		ObasanBehaviour obasanBehaviour = hit.collider.GetComponent<ObasanBehaviour>();
		if (obasanBehaviour != null)
		{
			CheckAndAttackObasan(obasanBehaviour);
			return;
		}

		OjisanBehaviour ojisanBehaviour = hit.collider.GetComponent<OjisanBehaviour>();
		if (ojisanBehaviour == null)
			return;

		touchOjisanRootID = ojisanBehaviour.roomOjisanID;
		// Each tap costs one health and triggers the shock reaction. At 0 or below, the figure is
		// also caught.
		ojisanBehaviour.health--;
		AttackNotice(touchOjisanRootID);
		if (ojisanBehaviour.health <= 0)
			CaughtNotice(touchOjisanRootID);
		touchOjisanRootID = -1;
	}

	public void CheckAndAttackObasan(ObasanBehaviour caughtObasanBehaviour)
	{
		// An obasan already caught ignores further taps.
		if (caughtObasanBehaviour.isCaught)
			return;

		touchObasanID = caughtObasanBehaviour.roomOjisanID;
		caughtObasanBehaviour.Attack();
		// It is not caught until Attack leaves its health at zero or below.
		if (caughtObasanBehaviour.health > 0)
			return;

		// 三回叩くと捕まる
		this.caughtObasanBehaviour = caughtObasanBehaviour;
		caughtObasanID = touchObasanID;
		caughtObasanBehaviour.CatchObasan();
		lastObasanTime = Time.time;
		GoogleAnalytics.TrackPageView(GAEvent.ObasanCount.Get.ObasanFusuma);
		// Starts the delayed release of the covered figure.
		DisableObasan(caughtObasanID);
	}

	public void InitializeRoomOjisan()
	{
		// 前回居たおじさんを出現演出なしで戻す
		int[] presentOjisanIDs = DataManager.Instance.roomData.presentOjisanIDs;
		// Entry i belongs to slot i+1, and 0 means the slot is empty. [0, 5, 0] restores figure 5
		// into slot 2.
		for (int i = 0; i < presentOjisanIDs.Length; i++)
			if (presentOjisanIDs[i] != 0)
				CloneOjisan(i + 1, presentOjisanIDs[i], false);
	}

	public void InitializeFood()
	{
		// 前回のごはん（時間が過ぎていればSetProgressFoodでなくなる）
		ChangeFood(DataManager.Instance.roomData.foodID, false);
		fusumaGUI.onDisplayFood();
	}

	public void CaughtNotice(int roomOjisanID)
	{
		caughtOjisanID = roomOjisanID;
		// The Dictionary indexer throws if the slot holds no figure.
		caughtOjisanBehaviour = ojisanDatas[roomOjisanID];
		caughtOjisanBehaviour.isCaught = true;
		caughtOjisanBehaviour.ChangeEffectByCase(caughtOjisanBehaviour.effectsCaught);

		// 捕獲数と図鑑
		CatchData catchData = DataManager.Instance.catchDataList[caughtOjisanBehaviour.ojisanID - 1];
		catchData.count++;
		catchData.Unlock();

		// ハッピーポイントはコンボ数×ポイントアップ、キャッチポイントは1
		CountCombo();
		// The multiplier rises at the combo thresholds. Below level 2 a combo chain adds 1 + 2 + 3
		// for its first three catches.
		int pointUp = (comboCounter >= AppConst.PointUpComboCountLevel3) ? AppConst.PointUpComboLevel3 :
			(comboCounter >= AppConst.PointUpComboCountLevel2) ? AppConst.PointUpComboLevel2 : 1;
		RoomData roomData = DataManager.Instance.roomData;
		roomData.point += comboCounter * pointUp;
		// The total is rebuilt from the entry snapshot plus this visit's points rather than adding
		// to Point.
		DataManager.Instance.Point = DataManager.Instance.PointAdd(roomData.point, roomData.totalPoint);
		// Catch points go up by one, capped at MaxCatchPoint.
		LuvPowerManager.points = Mathf.Min(LuvPowerManager.points + 1, AppConst.MaxCatchPoint);
		DataManager.Instance.SaveData();
		GUIHeaderManager.RedisplayPoint();
		InstallationHeader.RedisplayImageNew();

		AudioManager.PlaySe(AudioManager.SE.GetPoint);
		GoogleAnalytics.TrackPageView(GAEvent.OjisanCount.Get.Ojisan);
		TutorialManager.NextStepTutorialByEvent(TutorialManager.Event.CatchOjisan);

		// Runs after the counts are saved. Every figure not caught gets the notice.
		AllNoticeCaught();
		// 浄化 → 退場（AppManager.stateが進む）
		caughtOjisanBehaviour.StartCoroutine(OjisanBehaviour.CoroutineShakeLoop);
	}

	public void AllNoticeCaught()
	{
		foreach (OjisanBehaviour ojisanBehaviour in ojisanDatas.Values)
			if (!ojisanBehaviour.isCaught)
				ojisanBehaviour.CaughtOtherNotice();
	}
	public void AttackNotice(int roomOjisanID)
	{
		// 叩かれると驚いて動き直す
		ojisanDatas[roomOjisanID].ChangeEffect(OjisanBehaviour.OjisanEffect.Shock);
		ojisanDatas[roomOjisanID].ChangeAction(OjisanBehaviour.OjisanAction.Damage);
		TutorialManager.NextStepTutorialByEvent(TutorialManager.Event.OjisanDetail);
	}


	/// <summary>
	/// Fires only when this catch is the first of its kind and brings the room to all kinds. Later
	/// catches in a finished room never reload the complete scene.
	/// </summary>
	public void CompleteRoomCheck()
	{
		// その種類の初めての捕獲で部屋の6種類がそろったらクリア
		if (caughtOjisanBehaviour != null &&
		    DataManager.Instance.catchDataList[caughtOjisanBehaviour.ojisanID - 1].count == 1 &&
		    DataManager.Instance.roomData.CaughtKindCount() == RoomData.OjisanKindCount)
			AppManager.ChangeScene(AppConst.SceneNameComplete);
	}

	public void CountCombo()
	{
		// ComboDurationTime以内に続けて捕まえるとコンボ
		comboCounter = (comboCounter > 0 && Time.time - lastCatchTime <= AppConst.ComboDurationTime) ? comboCounter + 1 : 1;
		lastCatchTime = Time.time;

		// The light shows from level 1 upward. Higher counts pick the level 2 or 3 light.
		if (comboCounter >= AppConst.LightComboCountLevel1)
		{
			MovieClipBehaviourUtil.Light light = (comboCounter >= AppConst.LightComboCountLevel3) ? AppConst.LightComboLevel3 :
				(comboCounter >= AppConst.LightComboCountLevel2) ? AppConst.LightComboLevel2 : AppConst.LightComboLevel1;
			ojisanLight.GetComponent<MovieClipBehaviour>().GotoAndPlay(light.ToString());
		}

		// A voice plays only at those exact counts, so each plays once per chain.
		switch (comboCounter)
		{
		case AppConst.ComboVCCountLevel1: AudioManager.PlaySe(AppConst.ComboVCLevel1); break;
		case AppConst.ComboVCCountLevel2: AudioManager.PlaySe(AppConst.ComboVCLevel2); break;
		case AppConst.ComboVCCountLevel3: AudioManager.PlaySe(AppConst.ComboVCLevel3); break;
		case AppConst.ComboVCCountLevel4: AudioManager.PlaySe(AppConst.ComboVCLevel4); break;
		}
	}

	public void CheckFusuma()
	{
		// 開ききったと判定されるまで引いたら開く、開いた後に引き戻されたら閉じる
		float percentage = fusumaGUI.fusumaOpenPercentage;
		// While closed, the fusuma opens once the pull reaches fusumaCheckOpenPercentage. While
		// open, and not already closing, it closes when pulled back to 100 -
		// fusumaReClosePercentage or less, for example 80 when that value is 20.
		if (isFusumaFullyClose)
		{
			if (percentage >= fusumaCheckOpenPercentage)
				OpenFusumaOnMove();
		}
		else if (!isAutoClose && percentage <= 100.0f - fusumaReClosePercentage)
			CloseFusumaOnMove();
	}

	public void CalcElapsedFusumaOpenedTimestamp()
	{
		// Adds the time since the last mark and then moves the mark, so repeated calls never count
		// the same span twice.
		elapsedFusumaOpened += Time.time - _fusumaOpenedTime;
		_fusumaOpenedTime = Time.time;
		DataManager.Instance.roomData.elapsedFusumaOpened = elapsedFusumaOpened;
	}

	public void CalcObasanNotGenerateTime()
	{
		// Worked out once at Start from local midnight. The tomorrow pair covers a window after
		// the next midnight in the same visit.
		long today = new System.DateTimeOffset(System.DateTime.Today).ToUnixTimeSeconds();
		todayObasanNotGenerateStartTime = today + GameConstant.TimeTodayObasanNotGenerateStart;
		todayObasanNotGenerateEndTime = today + GameConstant.TimeTodayObasanNotGenerateEnd;
		tomorrowObasanNotGenerateStartTime = today + GameConstant.TimeTomorrowObasanNotGenerateStart;
		tomorrowObasanNotGenerateEndTime = today + GameConstant.TimeTomorrowObasanNotGenerateEnd;
	}

	public bool IsObasanNotGenerateTime(long timestamp)
	{
		// Each window includes its start and excludes its end.
		return (timestamp >= todayObasanNotGenerateStartTime && timestamp < todayObasanNotGenerateEndTime) ||
			(timestamp >= tomorrowObasanNotGenerateStartTime && timestamp < tomorrowObasanNotGenerateEndTime);
	}

	public void SetNextOjisanParameter(bool isInitialize = false)
	{
		// 間隔は基本間隔のOjisanIntervalTimes1..4倍のどれか（平均1倍）、初期化は今から数える
		float[] intervalTimes = { AppConst.OjisanIntervalTimes1, AppConst.OjisanIntervalTimes2, AppConst.OjisanIntervalTimes3, AppConst.OjisanIntervalTimes4 };
		// The base 10 s is multiplied by one of the four factors. OjisanIntervalSplit must be at
		// most 4 to stay inside the array.
		long interval = (long)(OjisanInterval * intervalTimes[UnityEngine.Random.Range(0, AppConst.OjisanIntervalSplit)]);
		// Chaining from the previous time keeps a steady schedule and lets missed births catch up.
		// Initializing counts from now.
		nextOjisanTimestamp = (isInitialize ? NowTimestamp : nextOjisanTimestamp) + interval;
		DataManager.Instance.roomData.nextOjisanTime = nextOjisanTimestamp;
	}

	IEnumerator OjisanGenerator()
	{
		while (true)
		{
			yield return new WaitForSeconds(WaitOjisanGenerator);
			CalcElapsedFusumaOpenedTimestamp();
			// 次の時刻を過ぎた分だけ生まれる。上限で生まれなければ今から数え直す
			while (nextOjisanTimestamp <= NowTimestamp)
			{
				int count = ojisanDatas.Count;
				GenerateOjisan();
				// If nothing was added because the room is full, the schedule restarts from now.
				// Now plus a positive interval ends the loop, so the backlog is dropped.
				SetNextOjisanParameter(ojisanDatas.Count == count);
			}
		}
	}

	IEnumerator ObasanGenerator()
	{
		while (true)
		{
			yield return new WaitForSeconds(WaitObasanGenerator);
			// 襖が開いていた累積時間ごとにおばさんが出る
			if (elapsedFusumaOpened >= ObasanInterval)
			{
				GenerateObasan(NowTimestamp);
				ClearElapsedFusuma();
			}
		}
	}

	/// <summary>
	/// targetOjisanID -1 spawns a randomly chosen figure. With isBorn false, it is placed without the
	/// birth effect.
	/// </summary>
	public void GenerateOjisan(bool isBorn = true, int targetOjisanID = -1)
	{
		// 部屋のレベル（捕まえた種類の数）で居られる数が決まる
		RoomData roomData = DataManager.Instance.roomData;
		int kinds = roomData.CaughtKindCount();
		// Capacity by kinds caught: 0–2 use level 1, 3–4 level 2, and 5 or more level 3.
		int maxCount = (kinds < 3) ? AppConst.StatusRoomOjisanCountLebel1 :
			(kinds < 5) ? AppConst.StatusRoomOjisanCountLebel2 : AppConst.StatusRoomOjisanCountLebel3;
		if (ojisanDatas.Count >= maxCount)
			return;

		int ojisanID = targetOjisanID;
		if (ojisanID == -1)
		{
			// Each of the room's kinds is equally likely. rareOdds is a percentage chance to
			// switch to the rare kind.
			ojisanID = roomData.ojisanIDs[UnityEngine.Random.Range(0, RoomData.OjisanKindCount)];
			// たくさん捕まえているとレア（部屋の最後の種類）の出る率が上がる
			int catchCount = 0;
			for (int i = 0; i < AppConst.MaxOjisanID; i++)
				catchCount += DataManager.Instance.catchDataList[i].count;
			int rareOdds = (catchCount >= AppConst.RareOddsUpCountLevel2) ? AppConst.RareOddsUpLevel2 :
				(catchCount >= AppConst.RareOddsUpCountLevel1) ? AppConst.RareOddsUpLevel1 : 0;
			if (UnityEngine.Random.Range(0, 100) < rareOdds)
				ojisanID = roomData.ojisanIDs[RoomData.OjisanKindCount - 1];
		}
		// The first free slot gets the figure, and its index plus one is the slot number.
		CloneOjisan(roomOjisanList.FindIndex(roomOjisan => !roomOjisan.appear) + 1, ojisanID, isBorn);
	}

	public void GenerateObasan(long nextObasanTimestamp)
	{
		if (IsObasanNotGenerateTime(nextObasanTimestamp))
			return;

		// 姿の見えているおじさんのひとりにおばさんが出る
		List<OjisanBehaviour> targets = new List<OjisanBehaviour>();
		foreach (OjisanBehaviour ojisanBehaviour in ojisanDatas.Values)
			if (!ojisanBehaviour.isCaught && !ojisanBehaviour.isObasan && ojisanBehaviour.GetComponent<UISprite>().enabled)
				targets.Add(ojisanBehaviour);
		if (targets.Count == 0)
			return;

		OjisanBehaviour target = targets[UnityEngine.Random.Range(0, targets.Count)];
		CloneObasan(target.roomOjisanID, (ObasanData.ObasanID)target.ojisanID - 3);
	}

	public void ClearElapsedFusuma()
	{
		elapsedFusumaOpened = 0;
		DataManager.Instance.roomData.elapsedFusumaOpened = 0;
	}
	
	public void CloneOjisan(int roomOjisanID, int ojisanID, bool isBorn = true)
	{
		Transform clone = Instantiate(ojisan) as Transform;
		clone.name = "Ojisan" + roomOjisanID;
		clone.parent = ojisanRoot;
		// Spawns on a random open cell, scaled into the middle half of the room.
		clone.localPosition = GridPosition(openGridNums[UnityEngine.Random.Range(0, openGridNums.Count)]) * RateGridRandomMovable;
		clone.GetComponent<UISprite>().spriteName = "ojisan" + ojisanID.ToString("00");
		clone.gameObject.SetActive(true);

		OjisanBehaviour ojisanBehaviour = clone.GetComponent<OjisanBehaviour>();
		// Figures move within the same middle half of the room.
		ojisanBehaviour.poisiMin = new Vector3(MinX, MinY) * RateGridRandomMovable;
		ojisanBehaviour.poisiMax = new Vector3(MaxX, MaxY) * RateGridRandomMovable;
		ojisanBehaviour.Initialize(roomOjisanID, ojisanID, isBorn);
		ojisanDatas[roomOjisanID] = ojisanBehaviour;
		roomOjisanList[roomOjisanID - 1].appear = true;
		// Stored so InitializeRoomOjisan can restore the figure on the next visit.
		DataManager.Instance.roomData.presentOjisanIDs[roomOjisanID - 1] = ojisanID;
		DataManager.Instance.SaveData();

		Debug.Log("CloneOjisan " + roomOjisanID + " " + ojisanID);
		if (isBorn)
			AudioManager.PlaySe(AudioManager.SE.Puff);
		else
			ojisanBehaviour.ChangeAction(OjisanBehaviour.OjisanAction.Wait);
	}
	
	public void CloneObasan(int roomOjisanID, ObasanData.ObasanID obasanID)
	{
		// おじさんに重なって出て、おじさんを隠す
		Transform clone = Instantiate(obasan) as Transform;
		clone.name = "Obasan";
		clone.parent = ojisanRoot;
		// Placed 0.05 lower in Z than the figure it covers.
		clone.localPosition = ojisanDatas[roomOjisanID].transform.localPosition + new Vector3(0f, 0f, -0.05f);
		clone.gameObject.SetActive(true);

		ObasanBehaviour obasanBehaviour = clone.GetComponent<ObasanBehaviour>();
		obasanBehaviour.Initialize(roomOjisanID, obasanID);
		obasanDatas[roomOjisanID] = obasanBehaviour;
		ojisanDatas[roomOjisanID].OnObasan();
		Debug.Log("CloneObasan " + roomOjisanID + " " + obasanID);
	}

	// 残り時間のバー。時間が過ぎたらごはんはなくなり、おじさんは寄ってこなくなる
	public void SetProgressFood()
	{
		RoomData roomData = DataManager.Instance.roomData;
		FoodData foodData = FoodData.Get(roomData.foodID);
		if (foodData == null)
			return;

		// With foodStartTime 1000, duration 600 and now 1300, rest is 300 and the bar reads 0.5.
		// When rest reaches 0 or less, the food runs out.
		long rest = roomData.foodStartTime + foodData.duration - NowTimestamp;
		progressFood.sliderValue = Mathf.Clamp01((float)rest / foodData.duration);
		if (rest > 0)
			return;

		// The room is saved with no food, the food UI is hidden and every figure's collider is
		// turned off. From the next frame Get returns null and this returns early.
		EmptyFood(roomID);
		ChangeFood(FoodData.FoodID.None);
		foreach (OjisanBehaviour ojisanBehaviour in ojisanDatas.Values)
			ojisanBehaviour.GetComponent<Collider>().enabled = false;
		fusumaGUI.onDisplayFood();
	}

	public void SetProgressFoodNone()
	{
		progressFood.sliderValue = 0f;
		progressFood.gameObject.SetActive(false);
	}

	public void SetProgressFoodFull()
	{
		progressFood.gameObject.SetActive(true);
		progressFood.sliderValue = 1f;
	}

	// ごはんの絵とバー。置いたときは缶を開ける
	public void ChangeFood(FoodData.FoodID foodID, bool isStartAnimation = true)
	{
		FoodData foodData = FoodData.Get(foodID);
		// A missing food, such as FoodID.None, hides both the button image and the bar.
		roomCommon.food.buttonImage.gameObject.SetActive(foodData != null);
		if (foodData == null)
		{
			SetProgressFoodNone();
			return;
		}

		roomCommon.food.buttonImage.GetComponent<UISprite>().spriteName = foodData.spriteName;
		SetProgressFoodFull();
		// The lid animation is skipped within waitFoodOpen of the last one.
		if (isStartAnimation && Time.time >= nextEnableFoodOpen)
			StartCoroutine(CoroutineFoodOpen);
	}

	// ふたが上がり（foodOpenMoveY）、バウンドで沈みながら傾いて、元に戻る
	IEnumerator FoodOpen()
	{
		// Recorded when the animation starts, so the cooldown counts from here.
		nextEnableFoodOpen = Time.time + waitFoodOpen;
		Vector3 posi = btnFoodImage.localPosition;
		for (float time = 0f; time < timeFoodOpen; time += Time.deltaTime)
		{
			// bound stays 0 until timeFoodOpenBound, then rises to 1 by timeFoodOpen. With the
			// defaults, t = 1.25 gives a lift of 100, a sink of -25 and a tilt of 5·sin(π/2) = 5°.
			float bound = Mathf.Clamp01((time - timeFoodOpenBound) / (timeFoodOpen - timeFoodOpenBound));
			btnFoodImage.localPosition = posi + new Vector3(0f, foodOpenMoveY * Mathf.Clamp01(time / timeFoodOpenBound) + foodOpenMoveBoundY * bound, 0f);
			btnFoodImage.localEulerAngles = new Vector3(0f, 0f, foodOpenBoundMaxAngle * Mathf.Sin(bound * Mathf.PI));
			yield return null;
		}
		// The frame loop stops short of the end, so the exact start pose is restored.
		btnFoodImage.localPosition = posi;
		btnFoodImage.localEulerAngles = Vector3.zero;
	}

	public void DeleteRoomOjisan(int roomOjisanID)
	{
		OjisanBehaviour ojisanBehaviour = ojisanDatas[roomOjisanID];
		ojisanDatas.Remove(roomOjisanID);
		roomOjisanList[roomOjisanID - 1].appear = false;
		DataManager.Instance.roomData.presentOjisanIDs[roomOjisanID - 1] = 0;
		DataManager.Instance.SaveData();
		// If the removed figure was the caught one, the caught references are cleared.
		if (ojisanBehaviour == caughtOjisanBehaviour)
		{
			caughtOjisanID = -1;
			caughtOjisanBehaviour = null;
		}
		Destroy(ojisanBehaviour.gameObject);
	}

	public void DeleteRoomObasan(int roomOjisanID)
	{
		// Also clears the caught obasan references, whichever slot this is.
		Destroy(obasanDatas[roomOjisanID].gameObject);
		obasanDatas.Remove(roomOjisanID);
		caughtObasanID = -1;
		caughtObasanBehaviour = null;
	}

	public void DisableObasan(int roomOjisanID)
	{
		// 捕まっていたおじさんを放す（おばさんの捕獲ボーナスもここ）
		StartCoroutine(LoopUtil.doActionAfterWaitTime(WaitOffObasan, () => {
			ojisanDatas[roomOjisanID].OffObasan();
			DataManager.Instance.SaveData();
			GUIHeaderManager.RedisplayPoint();
		}));
	}

	public void ChangeFusumaEnabled(bool fusumaEnabled)
	{
		boxFusumaLeft.enabled = fusumaEnabled;
		boxFusumaRight.enabled = fusumaEnabled;
	}

	public void OpenFusumaOnMove(float targetPercentage = 100.0f)
	{
		isFusumaFullyClose = false;
		// Opening sets the GUI percentage to the target.
		fusumaGUI.fusumaOpenPercentage = targetPercentage;
		AudioManager.PlaySe(AudioManager.SE.FusumaOpen);
		OpenOrCloseFusuma(true, targetPercentage);
	}
	
	public void CloseFusumaOnMove(float targetPercentage = 100.0f)
	{
		// 閉め始めたらもう生まれない
		isAutoClose = true;
		// Closing sets the GUI percentage to 100 minus the target, which is 0 for the default.
		fusumaGUI.fusumaOpenPercentage = 100.0f - targetPercentage;
		// Stops births and obasans by name and adds the final open stretch to the total.
		StopCoroutine(CoroutineOjisanGenerator);
		StopCoroutine(CoroutineObasanGenerator);
		CalcElapsedFusumaOpenedTimestamp();
		AudioManager.PlaySe(AudioManager.SE.FusumaClose);
		OpenOrCloseFusuma(false, targetPercentage);
	}

	public void OpenOrCloseFusuma(bool isOpen = true, float targetPercentage = 100.0f)
	{
		// 両方の襖をFusumaGUI.fusumaOpenXの割合の位置へ動かす
		ChangeFusumaEnabled(false);
		// An open to 100 gives rate 1 and a close to 100 gives 0. Each fusuma tweens to its
		// fusumaOpenX times the rate, so a full close lands at x 0.
		float rate = (isOpen ? targetPercentage : 100.0f - targetPercentage) / 100.0f;
		twPosiL = TweenPosition.Begin(fusumaLeft.gameObject, DurationFusumaClose,
			new Vector3(fusumaLeft.GetComponent<FusumaGUI>().fusumaOpenX * rate, fusumaLeft.localPosition.y, fusumaLeft.localPosition.z));
		twPosiR = TweenPosition.Begin(fusumaRight.gameObject, DurationFusumaClose,
			new Vector3(fusumaRight.GetComponent<FusumaGUI>().fusumaOpenX * rate, fusumaRight.localPosition.y, fusumaRight.localPosition.z));
		// Only the right tween reports its finish. Both tweens last DurationFusumaClose, and the
		// colliders turned off above come back on when it finishes.
		twPosiR.onFinished = (tween) => {
			if (isOpen)
				OnFinishedOpenTween();
			else
				OnFinishedCloseTween();
		};
	}


	public void OnFinishedOpenTween()
	{
		ChangeFusumaEnabled(true);
		GoogleAnalytics.TrackPageView(GAEvent.Fusuma.Open.OpenFusuma);
		// 開いている間だけ生まれる
		_fusumaOpenedTime = Time.time;
		// The first birth is scheduled from now.
		SetNextOjisanParameter(true);
		StartCoroutine(CoroutineOjisanGenerator);
		StartCoroutine(CoroutineObasanGenerator);
	}

	public void OnFinishedCloseTween()
	{
		CloseFusuma();
	}

	// クリップ範囲を襖の位置に戻す
	public void ResettingFusumaLeftClipRange()
	{
		// The clip centre's x follows the fusuma's current x.
		panelFusumaLeft.clipRange = new Vector4(fusumaLeft.localPosition.x, panelFusumaLeft.clipRange.y, panelFusumaLeft.clipRange.z, panelFusumaLeft.clipRange.w);
	}

	public void ResettingFusumaRightClipRange()
	{
		panelFusumaRight.clipRange = new Vector4(fusumaRight.localPosition.x, panelFusumaRight.clipRange.y, panelFusumaRight.clipRange.z, panelFusumaRight.clipRange.w);
	}

	public void CloseFusuma()
	{
		// Resets both flags so that CheckFusuma can open the fusuma again.
		isFusumaFullyClose = true;
		isAutoClose = false;
		ResettingFusumaLeftClipRange();
		ResettingFusumaRightClipRange();
		ChangeFusumaEnabled(true);
		DataManager.Instance.SaveData();
	}

	public void ClearOjisans()
	{
	}

	public static void EmptyFood(RoomData.RoomID targetRoomID, int addTime = 0)
	{
		RoomData roomData = DataManager.Instance.roomDataList[(int)targetRoomID - 1];
		roomData.foodID = FoodData.FoodID.None;
		// The start time is set to now plus addTime even when the food is emptied.
		roomData.foodStartTime = System.DateTimeOffset.Now.ToUnixTimeSeconds() + addTime;
		DataManager.Instance.SaveData();
	}
}
