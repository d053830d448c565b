using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Drives a room: the sliding doors, spawning and catching, food, combos, and the grid used to
/// place items.
/// </summary>
public class RoomScene : MonoBehaviour
{
	public enum GridType {
		None = 0,
		Food,						// 餌用のグリッド
		Hidden,						// おじさん隠し用のグリッド
	}

	/// <summary>
	/// The spawn loops tick once a second. Their keys must match the coroutine method names used
	/// with StartCoroutine and StopCoroutine.
	/// </summary>
	public const float WaitOjisanGenerator				= 1.0f;						// おじさん生成の更新間隔
	public const string CoroutineOjisanGenerator		= "OjisanGenerator";		// おじさん生成更新のコルーチンキー

	public const float WaitObasanGenerator				= 1.0f;						// おばさん生成の更新間隔
	public const string CoroutineObasanGenerator		= "ObasanGenerator";		// おばさん生成更新のコルーチンキー
	
	public const float WaitCheckFusuma					= 0.2f;						// 襖の状態を監視する間隔

	public const string MovieLabelFoodOpen				= "open";
	public const string MovieLabelFoodClose				= "close";
	public const string MovieLabelFoodFullOpen			= "full_open";
	
	/// <summary>
	/// The door closes 1 s after being set and takes 1 s to slide, so about 2 s in total.
	/// </summary>
	public const float WaitFusumaClose					= 1.0f;						// 襖を閉じるまでの設置からの時間
	public const float DurationFusumaClose				= 1.0f;						// 襖を閉じる時間

	public const float WaitFoodEnable					= 0.2f;						// Foodを投與できるようになるまでの時間
	public const string CoroutineFoodOpen				= "FoodOpen";				// Foodのコルーチンキー
	
	/// <summary>
	/// Gives the second spawner's coroutine time to stop before the state is changed.
	/// </summary>
	public const float WaitOffObasan					= 0.3f;						// おばさんのコルーチンを待つ時間

	public const float OjisanBornPosiX					= 4.0f;

	public const string MovieClipNameLight				= "OjisanLight";
	public const float MaxWhiteOjisanIconAlpha			= 0.7f;

	public const int MaxRoomItem						= 4;						// 部屋に飾れるアイテム上限

	/// <summary>
	/// The play area is split 12 × 10 into 120 cells. Over x from -3 to 3 and y from -3.35 to 1.7,
	/// each cell is 0.5 wide and 0.505 high.
	/// </summary>
	public const int GridSplitX							= 12;
	public const int GridSplitY							= 10;
	public const float MinX								= -3.0f;
	public const float MaxX								= 3.0f;
	public const float MinY								= -3.35f;
	public const float MaxY								= 1.7f;
	/// <summary>
	/// Figures move within half of the room's movable area.
	/// </summary>
	public const float RateGridRandomMovable			= 0.5f;						// 部屋の移動可能領域に対する、おじさんたちの移動可能領域

	/// <summary>
	/// Minimum spacings used when picking free cells. Raising them lowers how many cells can be
	/// used.
	/// </summary>
	public const float DistanceFoodGrid					= 1.0f;						// 他のFoodのグリッドから最低限離す距離
	public const float DistanceFoodInsideGrid			= 0.4f;						// 他のFoodの画像から最低限離す距離
	public const float DistanceHiddenGrid				= 0.8f;						// 他のおじさんの画像から最低限離す距離
	
	/// <summary>
	/// The base z for an item with nothing hidden. The setters add 0.5 to it.
	/// </summary>
	public const float NotHiddenItemZ					= 0.0f;						// おじさんが隠れていない状態のItemのZ座標

	// シーン遷移に必要な、部屋情報
	public RoomData.RoomID roomID						= RoomData.RoomID.ojisan01;

	// シーン上の要素
	public Transform room;
	public Transform panelRoom;																// SpringPanelはオブジェクトに付与

	// おじさんの発生源
	public bool isFusumaFullyClose						= false;		// 襖閉じる可能判定のフラグ
	/// <summary>
	/// When the next figure spawns, compared against the current time.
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
	/// <summary>
	/// The door counts as fully open past this percentage of fusumaWidth.
	/// </summary>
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
	/// -1 means nothing is touched or caught. Check for it before looking up ojisanDatas or
	/// obasanDatas.
	/// </summary>
	public int touchOjisanRootID							= -1;							// おじさんがタッチされたときに一時的に指定する、おじさんRootID
	public int caughtOjisanID								= -1;							// おじさんが捉えられた際に、刷られたおじさんの生成番号。

 	public int touchObasanID								= -1;							// おばさんがタッチされたときに一時的に指定する、おばさんRootID
	public OjisanBehaviour caughtOjisanBehaviour			= null;						// おじさんが捉えられた際に、捉えられたおじさんのOjisanBehaviourを保持する
	public int caughtObasanID								= -1;							// おじさんが捉えられた際に、刷られたおばさんの生成番号。
	public ObasanBehaviour caughtObasanBehaviour			= null;						// おじさんが捉えられた際に、捉えられたおばさんのObasanBehaviourを保持する
	/// <summary>
	/// Kept because the catch handling needs the z taken at tap time.
	/// </summary>
	public float mousePosiZ;														// anyMouseDownOrTouch()で得たZ軸デフォルト値の保存用。シーンタップ時に、CaughtOjisan処理の中でしか利用しないので、保存させるための変数。
	/// <summary>
	/// Also used as the z step by SetHiddenItemZ and SetNotHiddenItemZ. Changing it moves the item
	/// layering as well as the touch check.
	/// </summary>
	public float laycastDistance							= 0.2f;							// おじさんをタッチ判定

	/// <summary>
	/// The combo count. The points shown stay on screen for comboWaitDisplayTime after the last
	/// catch.
	/// </summary>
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

	public float nextEnableFoodOpen							= 0.0f;

	/// <summary>
	/// After feeding, food cannot be given again for waitFoodOpen seconds. The open animation lasts
	/// 1.5 s, with its bounce after 1 s.
	/// </summary>
	public float waitFoodOpen								= 1.0f;							// 食事を与えられるまでの待ち時間
	public float timeFoodOpen								= 1.5f;							// 食事を開ける演出の時間
	public float timeFoodOpenBound							= 1.0f;							// 食事を開けた後、バウンドするまでの時間

	/// <summary>
	/// The lid rises 100 px, sinks back 50 px on the bounce, and tilts by at most 5 degrees.
	/// </summary>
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
	/// 120 cells, numbered 0..119.
	/// </summary>
	public int maxGrid										= RoomScene.GridSplitX * RoomScene.GridSplitY;

	/// <summary>
	/// Cell number lists for each use, drawn from 0..maxGrid-1.
	/// </summary>
	public List<int> foodGridNums;
	public List<int> foodInsideGridNums;
	public List<int> hiddenGridNums;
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
	public RoomHidden hidden = new RoomHidden();
	public List<RoomOjisan> roomOjisanList = new List<RoomOjisan>();
	/// <summary>
	/// Live figures keyed by their per-room generation ID. Entries should be removed in
	/// DeleteRoomOjisan and DeleteRoomObasan.
	/// </summary>
	public Dictionary<int, OjisanBehaviour> ojisanDatas = new Dictionary<int, OjisanBehaviour>();
	public Dictionary<int, ObasanBehaviour> obasanDatas = new Dictionary<int, ObasanBehaviour>();
	
	// initialize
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

	public void InitializeGrid()
	{
	}

	/// <summary>
	/// Looks whether a figure can hide behind a room item.
	/// </summary>
	public void CheckHidden()
	{
	}

	public void InitializeGridNums()
	{
	}

	public void InitializeMCBItem()
	{
	}

	public void SetEnabled(MovieClipBehaviour movie, bool enabled)
	{
	}

	public void SetParentXLeft(MovieClipBehaviour movie)
	{
	}

	public void SetParentXRight(MovieClipBehaviour movie)
	{
	}

	public void InitializeRoomItem()
	{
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
			// An item with nothing hidden goes to z 0.5 on the left side. On the right it goes to
			// 0.5 - 1.4 × 0.2 = 0.22, which keeps the two sides layered apart. The hidden variant
			// flips around 0.5 by ±0.2 and takes the same right-side offset.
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

	/// <summary>
	/// isTouchBegan tells the first contact of a touch apart from later ones.
	/// </summary>
	public void CheckCatchOjisan(Vector3 mousePosi, bool isTouchBegan = false)
	{
	}

	public void CheckAndAttackObasan(ObasanBehaviour caughtObasanBehaviour)
	{
	}

	public void InitializeRoomOjisan()
	{
	}

	public void InitializeFood()
	{
	}

	public void CaughtNotice(int ojisanID)
	{
	}

	public void AllNoticeCaught()
	{
	}
	public void AttackNotice(int ojisanID)
	{
	}


	public void CompleteRoomCheck()
	{
	}

	public void CountCombo()
	{
	}

	public void CheckFusuma()
	{
	}

	/// <summary>
	/// Adds the current open stretch to elapsedFusumaOpened.
	/// </summary>
	public void CalcElapsedFusumaOpenedTimestamp()
	{
	}

	/// <summary>
	/// Shifts today's and tomorrow's no-spawn windows from midnight offsets to absolute times.
	/// </summary>
	public void CalcObasanNotGenerateTime()
	{
	}

	public void SetNextOjisanParameter(bool isInitialize = false)
	{
	}

	/// <summary>
	/// targetOpenisanID -1 spawns a chosen figure. With isBorn false, it is placed without the
	/// birth effect.
	/// </summary>
	public void GenerateOjisan(bool isBorn = true, int targetOjisanID = -1)
	{
	}

	public void GenerateObasan(long nextObasanTimestamp)
	{
	}

	public void ClearElapsedFusuma()
	{
	}
	
	public void CloneOjisan(int roomOjisanID, int ojisanID, bool isBorn = true)
	{
	}
	
	public void CloneObasan(int roomOjisanID, ObasanData.ObasanID obasanID)
	{
	}

	public void SetProgressFood()
	{
	}

	public void SetProgressFoodNone()
	{
	}

	public void SetProgressFoodFull()
	{
	}

	public void ChangeFood(FoodData.FoodID foodID, bool isStartAnimation = true)
	{
	}

	public void DeleteRoomOjisan(int roomOjisanID)
	{
	}

	public void DeleteRoomObasan(int roomOjisanID)
	{
	}

	public void DisableObasan(int roomOjisanID)
	{
	}

	public void ChangeFusumaEnabled(bool fusumaEnabled)
	{
	}

	/// <summary>
	/// targetPercentage is a share of fusumaWidth. The default of 100 opens the door fully.
	/// </summary>
	public void OpenFusumaOnMove(float targetPercentage = 100.0f)
	{
	}
	
	public void CloseFusumaOnMove(float targetPercentage = 100.0f)
	{
	}

	public void OpenOrCloseFusuma(bool isOpen = true, float targetPercentage = 100.0f)
	{
	}


	public void OnFinishedOpenTween()
	{
	}

	public void OnFinishedCloseTween()
	{
	}

	public void ResettingFusumaLeftClipRange()
	{
	}

	public void ResettingFusumaRightClipRange()
	{
	}

	public void CloseFusuma()
	{
	}

	public void ClearOjisans()
	{
	}

	/// <summary>
	/// Static, so it can empty any room's food without that room being loaded. addTime shifts the
	/// recorded time.
	/// </summary>
	public static void EmptyFood(RoomData.RoomID targetRoomID, int addTime = 0)
	{
	}
}
