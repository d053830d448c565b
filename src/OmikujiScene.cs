/*
 * Runs the fortune draw. Start picks a random figure, which is shown with a particle burst and a
 * zoom, then faded out. One of five fortunes is drawn and its happy points are shown. After a
 * pause the points are added, lastOmikujiDate is stamped and the data saved. Only then does the
 * full-screen next button turn on and the touch arrow blink. IsFirstStartOfDay lets a caller check
 * whether a draw is due.
 */
using UnityEngine;
using System;
using System.Collections;

public class OmikujiScene : MonoBehaviour
{
	public int ojisanID;								// おじさん名

	public ParticleSystem particleKusudamaPoly;			// くす玉の演出エフェクト
	public BoxCollider boxBtnNext;						// おみくじ画面のどこをタップしても、画面が進む
	
	public Transform panelOmikuji;						// チェンジ画面に必要なパーツが入るオブジェクト

	public Transform ojisanWindow;						// おじさんの出現する窓のオブジェクト
	public UISprite imageOjisan;						// おじさんの画像
	public float imageOjisanDefaultY;					// おじさんの初期位置
	public float imageOjisanZoomRate;
	public UISprite imageSmile;							// 笑ったおじさんの画像
	public UISprite imageHappyPoint;					// ハッピーポイントの画像

	public UILabel labelOmikujiResult;					// おみくじ結果のラベル
	public UILabel labelOjisanName;						// おじさんの名前のラベル
	public UILabel labelHappyPoint;						// ハッピーポイントの数値のラベル

	public UISprite imageWindowTouch;					// 画面タッチを促す矢印の画像

	public float timeWaitStart;							// 開始からおじさんが出現するまで
	public float timeWaitFadeOjisan;					// おじさん宝箱演出が終了し、おじさんがフェードアウトして、結果発表が始まるまで
	public float timeFadeOjisan;						// おじさんが結果発表のために、フェードアウトする時間
	public float timeResultPoint;						// 結果発表からポイント反映するまでの時間
	public float timeLookTouch;							// タッチを促す矢印が１ループする時間
	public float timeFadeTouch;							// タッチを促す矢印がフェードアウト・インする時間
	public float waitFade;								// タッチを促す矢印がフェードアウトしてからフェードインするまでの間隔

	// おみくじ結果と、もらえるハッピーポイント
	public static readonly string[] OmikujiResults = { "大吉", "中吉", "小吉", "吉", "末吉" };
	/// <summary>
	/// Parallel to OmikujiResults. The draw uses this array's length, so both arrays need five
	/// entries.
	/// </summary>
	public static readonly int[] OmikujiPoints = { 100, 50, 30, 20, 10 };

	/// <summary>
	/// True when the fortune was not drawn yet in now's game day (it starts at AppConst.DayStartHour).
	/// </summary>
	public static bool IsFirstStartOfDay( DateTime now )
	{
		// Shifting back by the start hour finds the game day's date, and adding it again gives
		// that day's start. With a 4-hour start, 02:00 on the 10th maps to 04:00 on the 9th, so a
		// draw at 03:00 on the 10th counts as already done.
		return DataManager.Instance.lastOmikujiDate < now.AddHours( -AppConst.DayStartHour ).Date.AddHours( AppConst.DayStartHour );
	}

	void Awake()
	{
	}

	// Use this for initialization
	void Start ()
	{
		// The integer Random.Range excludes its upper bound, so the +1 includes
		// MaxOjisanOmikujiID.
		ojisanID = UnityEngine.Random.Range( AppConst.OjisanFirstID, AppConst.MaxOjisanOmikujiID + 1 );
		GoogleAnalytics.TrackPageView( GAEvent.LoginCount.Ojisan );
		StartCoroutine( CoroutineOmikuji() );
	}

	IEnumerator CoroutineOmikuji()
	{
		yield return new WaitForSeconds( timeWaitStart );

		// おじさん出現
		SetOmikujiOjisanImage( ojisanID );
		particleKusudamaPoly.Play();
		// The zoom lasts exactly as long as the wait that follows it.
		TweenScale.Begin( imageOjisan.gameObject, timeWaitFadeOjisan, Vector3.one * imageOjisanZoomRate );
		yield return new WaitForSeconds( timeWaitFadeOjisan );
		TweenAlpha.Begin( imageOjisan.gameObject, timeFadeOjisan, 0f );
		yield return new WaitForSeconds( timeFadeOjisan );

		// 結果発表
		int result = UnityEngine.Random.Range( 0, OmikujiPoints.Length );
		labelOmikujiResult.text = OmikujiResults[result];
		labelOjisanName.text = RoomData.GetOjisanName( ojisanID );
		labelHappyPoint.text = OmikujiPoints[result].ToString();
		foreach( UIWidget widget in new UIWidget[] { imageSmile, imageHappyPoint, labelOmikujiResult, labelOjisanName, labelHappyPoint } )
			widget.gameObject.SetActive( true );
		yield return new WaitForSeconds( timeResultPoint );

		// ポイント反映
		DataManager.Instance.Point = DataManager.Instance.PointAdd( DataManager.Instance.Point, OmikujiPoints[result] );
		// A local DateTime, matching the local times that IsFirstStartOfDay compares against.
		DataManager.Instance.lastOmikujiDate = DateTime.Now;
		DataManager.Instance.SaveData();
		GUIHeaderManager.RedisplayPoint();

		// タッチを促す矢印の点滅
		boxBtnNext.enabled = true;
		yield return StartCoroutine( LoopUtil.doBlink( imageWindowTouch.gameObject, timeLookTouch, timeFadeTouch, waitFade ) );
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void SetOmikujiOjisanImage(int ojisanID)
	{
		// The "00" format pads to two digits, so 7 becomes "ojisan07".
		imageOjisan.spriteName = "ojisan" + ojisanID.ToString( "00" );
		imageOjisan.transform.localPosition = new Vector3( imageOjisan.transform.localPosition.x, imageOjisanDefaultY, 0 );
		imageOjisan.gameObject.SetActive( true );
	}
}
