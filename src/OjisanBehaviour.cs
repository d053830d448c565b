/*
 * Controls one character roaming a room: it picks actions and targets, chases a placed food item,
 * reacts when another character is caught, shows an effect icon, and applies the catch bonus when
 * an obasan is released. Initialize sets ID, health and speed and may start the action loop. After
 * that, Update and FixedUpdate do nothing during the three caught states and otherwise check
 * catches, hidden items and food every frame. SetTargetPosiNext and SetTargetPosiFood set
 * targetPosi, wait and moveSpeedMax from ojisanAction. The AwayFrom methods release the food by
 * re-enabling the colliders that SetTargetPosiFood switched off.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public partial class OjisanBehaviour : MonoBehaviour
{
	/// <summary>
	/// Update skips CheckHidden while the action is Hidden, HiddenMore or Hungry. SetTargetPosiNext
	/// turns Born and Hidden into Wait.
	/// </summary>
	public enum OjisanAction
	{
		None = 0,
		Wait,			//待機
		Damage,			//ダメージ
		Walk,			//歩く
		Run,			//走る
		Hungry,			//お腹が減る
		Hidden,			//もっぱん
		HiddenMore,
		Born,			//出現
	}

	/// <summary>
	/// ChangeEffect uses the integer value as a child index under each effectRoot, so enum order
	/// must match child order. None selects child 0.
	/// </summary>
	public enum OjisanEffect
	{
		None = 0,
		Shock,	//!
		Angry,	//プンプン
		Heart,	//ハート
		Sweat,	//汗
		Joy,	//笑い
	}

	public const float MoveSpeedSlow   = 0.4f;
	public const float MoveSpeedNormal = 0.8f;
	public const float MoveSpeedFast   = 1.6f;

	/// <summary>
	/// Each pass through the Hungry case of SetTargetPosiNext doubles moveSpeedMax again, for
	/// example 0.8 to 1.6 to 3.2. The default case of SetTargetPosiFood sets it back to moveSpeed *
	/// 3.
	/// </summary>
	public const float MoveSpeedRateRun = 2;

	public const float CooldownWait   = 3f;
	public const float CooldownDamage = 0.5f;
	public const float CooldownWalk   = 3f;
	public const float CooldownHungry = 7f;
	public const float CooldownCaught = 5f;
	public const float CooldownHidden = 7f;
	public const float CooldownBorn   = 7f;

	/// <summary>
	/// The loop is started by name so that ChangeAction can stop it by the same name before
	/// restarting it.
	/// </summary>
	public const string CoroutineOjisanActionLoop 		= "OjisanActionLoop";
	public const string CoroutineCaughtNoticeOtherLoop 	= "CaughtNoticeOtherLoop";
	public const string CoroutineShakeLoop 				= "ShakeLoop";

	/// <summary>
	/// SetTargetPosiFood's default case sets targetPosi to this point, which is where a character
	/// heading for the food walks to.
	/// </summary>
	public const float PosiXFood = 0f;
	public const float PosiYFood = -1f;

	public const float WaitOjisanCatchTween 			= 1f;
	public const float WaitOjisanCatchTweenAddSpeed 	= 0.1f;

	public const float AwayFoodDistance 				= 0.7f;

	public const int MaxLight = 6;

	public OjisanAction ojisanAction;
	public OjisanEffect ojisanEffect;
	
	public int roomOjisanID;
	public int ojisanID;

	public bool isCaught;
	public bool isObasan;
	public int health;
	public float moveSpeed;
	public float moveFixRange;
	public RoomScene roomScene;

	public Transform ojisanRoot;
	public Transform btnFood;
	public Transform btnFoodImage;
	public BoxCollider foodBoxCollider;
	public BoxCollider ojisanBoxCollider;

	public FoodData.FoodID awayLastFoodID;
	public float awayFoodZoomRate;
	public float awayOjisanX;
	public float awayOjisanYMin;
	public float awayOjisanYMax;
	public float awayFoodXMin;
	public float awayFoodXMax;
	public float awayFoodYMin;
	public float awayFoodYMax;

	public Transform catchExit;
	public float waitExit;
	public float shakeFrequencyRate;
	public float addXRate;
	public float exitLerpRate;

	public bool isLight;

	public List<OjisanAction> actions;
	public List<OjisanEffect> effectsCaught;
	public List<OjisanEffect> effectsRun;

	void Awake()
	{
		// Base health is 1. Initialize may raise it for rare IDs.
		health = AppConst.OjisanHealth;
	}

	// Use this for initialization
	void Start ()
	{
		//ボタン入力を無効
		UpdateButtonEnabled();

		StartCoroutine(CoroutineLight());
	}

	/// <summary>
	/// Running after Update, this first hides the food button sprite and then shows it again only
	/// while the food image is active, so its visibility follows the food every frame.
	/// </summary>
	void LateUpdate()
	{
		//ボタンイメージを無効
		btnFood.GetComponent<UISprite>().enabled = false;

		//餌を表示中なら表示
		if ( roomScene.roomCommon.food.buttonImage.gameObject.activeSelf)
			btnFood.GetComponent<UISprite>().enabled = true;
	}
	
	//おじさんの初期化
	public void Initialize(int roomOjisanID, int ojisanID, bool isBorn = true)
	{
		this.roomOjisanID = roomOjisanID;
		this.ojisanID = ojisanID;
		// IDs of 49 or more (1 + 48) get 3. Lower IDs keep the value Awake set, 1.
		health = 
			( (ojisanID >= AppConst.OjisanFirstID + AppConst.MaxOjisanOmikujiID) ? AppConst.OjisanRareHealth : health);
		// The chosen room's rarity.
		int rate = (DataManager.Instance.roomData.isRare? 4 : 6);
		// The int overload excludes rate - 1. With rate 6, randam is 0 to 4: 0 gives Fast, 1 to 2
		// give Normal (up to 6 * 0.5 - 1 = 2), and 3 to 4 give Slow. With rate 4, randam is 0 to
		// 2: 0 gives Fast, 1 gives Normal, and 2 gives Slow.
		int randam = UnityEngine.Random.Range(0, rate - 1);
		moveSpeed = (randam == 0 ? MoveSpeedFast : randam <= ((rate*0.5f) - 1) ? MoveSpeedNormal : MoveSpeedSlow);

		// A newborn starts hidden and runs the action loop with argument false. Otherwise the
		// sprite shows at once and no loop is started here.
		if (isBorn)
		{ 
			ojisanRoot.GetComponent<UISprite>().enabled = false;
			StartCoroutine(CoroutineOjisanActionLoop, false);
		}
		else
			ojisanRoot.GetComponent<UISprite>().enabled = true;
	}

	void Update()
	{
		// During a catch sequence, every per-frame check below is skipped. FixedUpdate uses the
		// same guard.
		switch (AppManager.Instance.state)
		{
		case AppManager.State.CaughtPurify:
		case AppManager.State.CaughtExitFirst:
		case AppManager.State.CaughtExitSecond:
			return;
		}

		//他のおじさんが捕獲されたら逃げる
		if ( !isCaught && 
		    roomScene.hidden.isCatchedOther && 
		    !roomScene.hidden.isCatched && 
		    !GetComponent<Collider>().enabled && 
			GetComponent<UISprite>().enabled )
			StartCoroutine(CoroutineCaughtNoticeOtherLoop);

		//もっぱん出現の確認
		if ( ojisanAction != OjisanAction.HiddenMore && 
			ojisanAction != OjisanAction.Hidden &&
			ojisanAction != OjisanAction.Hungry )
			roomScene.CheckHidden();

		// While the food image has a pressed sprite set, its sprite name is forced to that sprite
		// every frame.
		if ( btnFoodImage.GetComponent<UIImageButton>().pressedSprite != null )
			btnFoodImage.GetComponent<UISprite>().spriteName = btnFoodImage.GetComponent<UIImageButton>().pressedSprite;
	}

	void FixedUpdate()
	{
		switch (AppManager.Instance.state)
		{
		case AppManager.State.CaughtPurify:
		case AppManager.State.CaughtExitFirst:
		case AppManager.State.CaughtExitSecond:
			return;
		}

		//餌が欲しかったら
		if ( !isCaught && GetComponent<Collider>().enabled)
		{
			// While free with its collider on, this character re-aims at the food on every physics
			// step.
			SetTargetPosiFood();
		}

		//おじさんのアクションがダメージ後に待機の場合
		if ( ojisanAction == OjisanAction.Wait && GetComponent<Collider>().enabled)
		{
			// A waiting character re-arms the food collider and shows the food as free.
			foodBoxCollider.enabled = true;
			btnFood.GetComponent<UISprite>().spriteName = roomScene.roomCommon.food.btnFoodOff;
		}

		//エサが置かれている、おじさんがエサ押下中の場合
		if ( roomScene.roomCommon.food.buttonImage.gameObject.activeSelf && 
			( btnFoodImage.GetComponent<UIImageButton>().pressedSprite != null ) )
		{
			//餌からちょっと離れたらエサ押下状態を解除
			AwayFromFoodByDistance();
		}
	}

	///《アクションの変更》
	///<param name="nextAction">変更後のアクション</param>
	public void ChangeAction(OjisanAction nextAction)
	{
		// Setting the same action is a no-op. Otherwise the named loop is stopped before it
		// restarts, so only one copy runs, and this restart passes no argument, unlike Initialize.
		if (ojisanAction == nextAction)
			return;

		ojisanAction = nextAction;
		StopCoroutine(CoroutineOjisanActionLoop);
		StartCoroutine(CoroutineOjisanActionLoop);
	}

	public void SetNextAction()
	{
		// The pick is uniform over actions, and an empty list throws on actions[0]. The early
		// returns below set ojisanAction directly, so the action loop is not restarted.
		int ramdam = UnityEngine.Random.Range(0, actions.Count);
		OjisanAction nextAction = actions[ramdam];

		//ダメージ後は確率で食べ物に反応して立ち止まる
		if ( nextAction == OjisanAction.Damage && 
			( UnityEngine.Random.Range(0, 2) < 1 ) )
		{
			ojisanAction = OjisanAction.Wait;
			wait = CooldownWait;
			isMoveHorizontal = true;
			return;
		}

		// With food visible and Walk picked, Range(0, 3) < 2 passes for 0 and 1, which is two
		// times in three. Then Run or Wait is chosen at even odds.
		if ( roomScene.roomCommon.food.buttonImage.gameObject.activeSelf && 
			roomScene.roomCommon.food.buttonImage.GetComponent<UISprite>().enabled && 
			actions[ramdam] == OjisanAction.Walk && 
			( UnityEngine.Random.Range(0, 3) < 2 ) )
		{
			ojisanAction = ( (UnityEngine.Random.Range(0, 2) == 0) ? OjisanAction.Run : OjisanAction.Wait);
			wait = CooldownWait;
			isMoveHorizontal = true;
			return;
		}


		ojisanAction = nextAction;
	}

	///《待機》
	public void SetTargetPosiNext()
	{

		// An empty action list leaves targetPosi and wait untouched.
		if ( actions.Count == 0 )
			return;

		switch( ojisanAction )
		{
		case OjisanAction.Wait:
			//立ち止まるときは下向いて笑う
			ChangeEffect(OjisanEffect.Joy);
			isMoveHorizontal = true;
			//逃げないから立ち止まる
			if ( ojisanAction == OjisanAction.Damage )
				wait = CooldownDamage;
			else
				wait = CooldownWait;
			break;

		// SetNextAction keeps Damage half of the time, in which case this recursion repeats until
		// another action comes up.
		case OjisanAction.Damage:
			SetNextAction();
			SetTargetPosiNext();
			break;

		case OjisanAction.Walk:
		case OjisanAction.Run:
			ChangeEffect( OjisanEffect.None );

			// Moving re-enables the body collider that SetTargetPosiFood turned off.
			ojisanBoxCollider.enabled = true;

			if (roomScene.roomCommon.food.gameObject.activeSelf )
			{
				btnFood.GetComponent<UISprite>().spriteName = roomScene.roomCommon.food.btnFoodOff;
			}

			isMoveHorizontal = false;
			SetNextPosi();
			break;
			
		case OjisanAction.Hungry:
			wait = CooldownHungry;

			moveSpeedMax *= MoveSpeedRateRun;
			SetNextPosi();
			break;

		// Hidden continues as Wait, but with the 7-second hidden cooldown instead of 3.
		case OjisanAction.Hidden:
			ojisanAction = OjisanAction.Wait;
			wait = CooldownHidden;
			SetNextPosi();
			break;

		case OjisanAction.HiddenMore:
			wait = CooldownHidden;
			SetNextPosi();
			break;

		// Becoming Wait first keeps the next SetNextPosi from seeing Born again.
		case OjisanAction.Born:
			ojisanAction = OjisanAction.Wait;
			SetNextPosi(false);
			isMoveHorizontal = true;
			wait = 0;
			//開始位置から少しだけ動かしておく
			Vector3 nextPosition = ( GetComponent<Collider>().enabled) ? targetPosi : 
				new Vector3(Distance(poisiMax.x, poisiMin.x, true), Distance(poisiMax.y, poisiMin.y, true));
			// Offset from the current position to the target chosen so far, taken before the next
			// SetNextPosi replaces it.
			Vector3 nextPositionDistance = targetPosi - transform.localPosition;
			SetNextPosi();
			//開始位置から少しだけ動かしておく
			if ( ojisanAction != OjisanAction.Hungry )
			{
				// The new target sits 60% of that offset away. Example: at (0, 0) with offset (1,
				// 0.5), the target becomes (0.6, 0.3).
				targetPosi = new Vector3( transform.localPosition.x + (nextPositionDistance.x * 0.6f), 
					                     transform.localPosition.y +(nextPositionDistance.y * 0.6f), 
				                         targetPosi.z );
			}
			// Continuing the example, subtracting the offset gives (-0.4, -0.2) before the
			// Distance terms are added.
			targetPosi -= nextPositionDistance;
			targetPosi = new Vector3( targetPosi.x + Distance( nextPosition.x, targetPosi.x, true ), 
				                     targetPosi.y + Distance( nextPosition.y, targetPosi.y, true), 
			                         targetPosi.z );
			break;

		default:
			isMoveHorizontal = true;
			SetNextPosi();
			break;
		}
	}

	//エサ目指して行くよ
	public void SetTargetPosiFood()
	{
		// Hungry keeps its own target, and Damage rerolls until the action changes. Every other
		// action becomes a Walk toward the food.
		switch( ojisanAction )
		{
		case OjisanAction.Hungry:
			SetNextPosi();
			break;

		case OjisanAction.Damage:
			SetNextAction();
			if ( ojisanAction == OjisanAction.Damage)
				SetTargetPosiFood();
			else 
				SetTargetPosiNext();
			break;

		default:
			ojisanAction = OjisanAction.Walk;
			// For example, moveSpeed 0.8 walks to the food at 2.4.
			moveSpeedMax = moveSpeed * 3f;
			targetPosi = new Vector3( PosiXFood, PosiYFood);
			break;
		}
		
		// Whatever the case, the character now claims the food: its body collider, the food
		// collider and the food image collider are turned off and the food shows as taken.
		// AwayFromFood undoes these.
		ojisanBoxCollider.enabled = false;

		// A lit or caught character keeps its current effect and does not switch to the sweat
		// icon.
		if (!isLight && !isCaught)
		{
			ChangeEffect(OjisanEffect.Sweat);
		}

		foodBoxCollider.enabled = false;
		btnFood.GetComponent<UISprite>().spriteName = roomScene.roomCommon.food.btnFoodOn;
		btnFoodImage.GetComponent<Collider>().enabled = false;
	}

	//仲間がつかまったことに気付く
	public void CaughtOtherNotice()
	{
		// This flag lives on the shared roomScene.hidden, so every character in the room sees it.
		roomScene.hidden.isCatchedOther = true;

		ojisanAction = OjisanAction.Hungry;
		// The float overload includes both ends, so x falls anywhere in the room's range and y
		// falls between -0.8 and poisiMax.y.
		targetPosi = new Vector3( UnityEngine.Random.Range(poisiMin.x, poisiMax.x), UnityEngine.Random.Range(-0.8f, poisiMax.y) );
	}

	public void OnCatch()
	{
		StartCoroutine(CoroutineExit);
	}

	public void OnObasan()
	{
		StartCoroutine(CoroutineObasan);
	}

	public void OffObasan()
	{
		// The count is read before the increment below. Unlock and bonus are both decided on the
		// pre-catch count, for example 0 for the first catch, after which the stored count becomes
		// 1.
		CatchData catchData = DataManager.Instance.catchDataList[(ObasanData.ObasanID)ojisanID - ObasanData.ObasanID.Obasan_9];

		DataManager.Instance.UpdateBookUnlockFlagByObasan((ObasanData.ObasanID)ojisanID - 3, 
		                                                  DataManager.Instance.roomData.isRare, 
		                                                  catchData.count);

		DataManager.Instance.catchDataList[(ObasanData.ObasanID)ojisanID - ObasanData.ObasanID.Obasan_9].count++;
		DataManager.Instance.SaveData();

		CatchBonus catchBonus = DataManager.Instance.GetCatchBonusData((ObasanData.ObasanID)ojisanID - 3, catchData.count);

		// A null bonus means this count earns nothing. Otherwise the room's points grow and the
		// total is rebuilt through PointAdd.
		if (catchBonus != null)
		{
			DataManager.Instance.roomData.point += catchBonus.point;
			DataManager.Instance.Point = DataManager.Instance.PointAdd(DataManager.Instance.roomData.point, DataManager.Instance.roomData.totalPoint);
		}

		//逃走に戻る
		ojisanRoot.GetComponent<UISprite>().enabled = true;
		GetComponent<Collider>().enabled = false;
		ojisanAction = OjisanAction.Run;
		// ojisans is indexed with wearSpriteIndex - 1, so that index starts at 1.
		GetComponent<UISprite>().spriteName = roomScene.roomCommon.ojisans[wearSpriteIndex - 1].body1;
	}

	public void CalcAwayFromFoodPosi(FoodData.FoodID foodID)
	{
		// Pixel values are turned into fractions of the cached screen size. For example, 224 / 640
		// gives 0.35 on a 640-wide screen. A food ID not listed here leaves the previous values in
		// place, but the ID and zoom rate are still updated.
		switch (foodID)
		{
		case FoodData.FoodID.RiceBall:
			awayOjisanX = 224f / AppManager.Instance.width;
			awayOjisanYMin = 560f / AppManager.Instance.height;
			awayOjisanYMax = 880f / AppManager.Instance.height;
			
			awayFoodXMin = 90f / AppManager.Instance.width;
			awayFoodXMax = 386f / AppManager.Instance.width;
			awayFoodYMin = 510f / AppManager.Instance.height;
			awayFoodYMax = 750f / AppManager.Instance.height;
			break;
		case FoodData.FoodID.WagyuBeef100:
			awayOjisanX = 143f / AppManager.Instance.width;
			awayOjisanYMin = 500f / AppManager.Instance.height;
			awayOjisanYMax = 800f / AppManager.Instance.height;
			
			awayFoodXMin = 90f / AppManager.Instance.width;
			awayFoodXMax = 386f / AppManager.Instance.width;
			awayFoodYMin = 510f / AppManager.Instance.height;
			awayFoodYMax = 750f / AppManager.Instance.height;
			break;
		case FoodData.FoodID.OnigiriBig:
			awayOjisanX = 144f / AppManager.Instance.width;
			awayOjisanYMin = 510f / AppManager.Instance.height;
			awayOjisanYMax = 860f / AppManager.Instance.height;
			
			awayFoodXMin = 90f / AppManager.Instance.width;
			awayFoodXMax = 386f / AppManager.Instance.width;
			awayFoodYMin = 510f / AppManager.Instance.height;
			awayFoodYMax = 750f / AppManager.Instance.height;
			break;
		case FoodData.FoodID.Takoyaki120:
			awayOjisanX = 179f / AppManager.Instance.width;
			awayOjisanYMin = 510f / AppManager.Instance.height;
			awayOjisanYMax = 830f / AppManager.Instance.height;
			
			awayFoodXMin = 126f / AppManager.Instance.width;
			awayFoodXMax = 386f / AppManager.Instance.width;
			awayFoodYMin = 510f / AppManager.Instance.height;
			awayFoodYMax = 750f / AppManager.Instance.height;
			break;
		case FoodData.FoodID.Natto8:
			awayOjisanX = 144f / AppManager.Instance.width;
			awayOjisanYMin = 510f / AppManager.Instance.height;
			awayOjisanYMax = 830f / AppManager.Instance.height;
			
			awayFoodXMin = 90f / AppManager.Instance.width;
			awayFoodXMax = 386f / AppManager.Instance.width;
			awayFoodYMin = 510f / AppManager.Instance.height;
			awayFoodYMax = 750f / AppManager.Instance.height;
			break;
		case FoodData.FoodID.Okonomiyaki:
			awayOjisanX = 144f / AppManager.Instance.width;
			awayOjisanYMin = 560f / AppManager.Instance.height;
			awayOjisanYMax = 860f / AppManager.Instance.height;
			
			awayFoodXMin = 90f / AppManager.Instance.width;
			awayFoodXMax = 386f / AppManager.Instance.width;
			awayFoodYMin = 510f / AppManager.Instance.height;
			awayFoodYMax = 750f / AppManager.Instance.height;
			break;
		case FoodData.FoodID.TunaCan3:
			awayOjisanX = 143f / AppManager.Instance.width;
			awayOjisanYMin = 500f / AppManager.Instance.height;
			awayOjisanYMax = 750f / AppManager.Instance.height;
			
			awayFoodXMin = 90f / AppManager.Instance.width;
			awayFoodXMax = 386f / AppManager.Instance.width;
			awayFoodYMin = 510f / AppManager.Instance.height;
			awayFoodYMax = 800f / AppManager.Instance.height;
			break;
		case FoodData.FoodID.PudPuri4:
			awayOjisanX = 224f / AppManager.Instance.width;
			awayOjisanYMin = 560f / AppManager.Instance.height;
			awayOjisanYMax = 950f / AppManager.Instance.height;
			
			awayFoodXMin = 90f / AppManager.Instance.width;
			awayFoodXMax = 386f / AppManager.Instance.width;
			awayFoodYMin = 510f / AppManager.Instance.height;
			awayFoodYMax = 750f / AppManager.Instance.height;
			break;
		}

		awayLastFoodID = foodID;
		awayFoodZoomRate = 0.3f;
	}

	//おじさんと餌がちょっと離れたら餌押下状態を外す
	public void AwayFromFoodByDistance()
	{
		// Half of the time, the character simply lets go of the food and waits with its colliders
		// on.
		if (UnityEngine.Random.Range(0, 2) == 0)
		{ 
			AwayFromFood();
			ojisanAction = OjisanAction.Wait;
			ojisanBoxCollider.enabled = true;
			GetComponent<Collider>().enabled = true;
			return;
		}

		bool isTop;

		AwayFromHiddenItemsByDistance(out isTop);
	}

	public void AwayFromHiddenItemsByDistance(out bool isTop)
	{
		// Up or down is chosen at even odds. Food at or below local y -419 always sends the offset
		// downward.
		isTop = UnityEngine.Random.Range(0, 2) < 1;

		Vector3 ojisanPosi = transform.localPosition;
		Vector3 foodPosi = btnFood.localPosition;

		if (foodPosi.y <= -419f )
			isTop = false;

		// The vertical offset is scaled by screen width. For example, 0.3 * 640 gives 192 units.
		foodPosi = new Vector3(Distance(foodPosi.x, ojisanPosi.x),
		                              (isTop ? foodPosi.y + (awayFoodZoomRate * AppManager.Instance.width) : 
		                               			foodPosi.y - (awayFoodZoomRate * AppManager.Instance.width)));
		foodPosi = new Vector3(Distance(foodPosi.x / AppManager.Instance.width, -1f, true),
		                             Distance(foodPosi.y / AppManager.Instance.height, -1f, true));

		Debug.Log(foodPosi);

		// A spot inside the food's keep-out box is rejected, and the method recurses, drawing
		// isTop again.
		if ( foodPosi.x >= awayFoodXMin &&
		    foodPosi.x <= awayFoodXMax &&
		    foodPosi.y >= awayFoodYMin &&
		    foodPosi.y <= awayFoodYMax )
		{
			AwayFromHiddenItemsByDistance(out isTop);
			return;
		}

		AwayFromFood();

		// A spot in the upper half sends the character hungry toward that x at y -0.4. Otherwise
		// it waits with its body collider on. The main collider is re-enabled in both cases.
		if ( foodPosi.y >= 0 )
		{
			ojisanPosi.x = foodPosi.x;
			ojisanPosi.y = -0.4f;
			targetPosi = ojisanPosi;
			ojisanAction = OjisanAction.Hungry;
		}
		else 
		{
			ojisanAction = OjisanAction.Wait;
			ojisanBoxCollider.enabled = true;
		}

		GetComponent<Collider>().enabled = true;
	}

	//エサの押下状態を外す
	public void AwayFromFood()
	{
		// This reverses the food claim that SetTargetPosiFood makes.
		foodBoxCollider.enabled = true;
		btnFoodImage.GetComponent<Collider>().enabled = true;
		btnFood.GetComponent<UISprite>().spriteName = roomScene.roomCommon.food.btnFoodOff;
	}

	public void ChangeEffect(OjisanEffect effect)
	{
		// ojisanEffect is per instance, so the early return depends only on this character's last
		// effect.
		if (ojisanEffect == effect)
			return;

		// The loop covers every entry in roomCommon.ojisans, so all of them get the same effect.
		// GetChild throws if an effectRoot has fewer children than the enum value.
		for (int i = 0; i < roomScene.roomCommon.ojisans.Count; ++i)
		{
			Transform effectRoot = roomScene.roomCommon.ojisans[i].effectRoot;

			for (int k = 0; k < effectRoot.childCount; ++k)
			{
				effectRoot.GetChild(k).gameObject.SetActive(false);
			}

			effectRoot.GetChild((int)effect).gameObject.SetActive(true);
		}

		ojisanEffect = effect;
	}

	public void ChangeEffectByCase(List<OjisanEffect> effects)
	{
		// The pick is uniform, and an empty list throws.
		int ramdam = UnityEngine.Random.Range(0, effects.Count);
		OjisanEffect effect = effects[ramdam];

		ChangeEffect(effect);
	}
}
