/*
 * Plays the celebration after a room is finished, or the ending once every room is finished. Start
 * reads the room data, turns on one of two screens and starts that screen's coroutine. Each
 * coroutine ends by enabling a touch collider and blinking a prompt image. A touch on the big hand
 * reaches CompleteSceneGUI, which starts CoroutineOpenOjisan here. That coroutine lays out the
 * figures of every finished room in centred rows, flies the current room's figures across one at a
 * time, then asks the GUI to open the result dialog. The blink coroutine is started and stopped by
 * its string name, so both calls must use the same name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CompleteScene : MonoBehaviour
{
	public enum CompleteType {
		CompleteRoom = 0,
		Ending,
	}

	/// <summary>
	/// This is the stride of imageRoomOjisans. Room index r owns entries r*6 to r*6+5, so the list
	/// needs AppConst.MaxRoom*6 sprites, and no entry of ojisanByRoomID may be above 6.
	/// </summary>
	public const int MaxRoomOjisan = 6;											// 1部屋におけるおじさんの最大数
	/// <summary>
	/// Used both as the figures' local scale and as the factor on their sprite widths and heights
	/// during layout, so the spacing matches the drawn size.
	/// </summary>
	public const float RoomOjisanRate = 0.75f;									// おじさんたちのゲーム全体で見た大きさ
	public const float MarginOjisan = 9.0f;									// おじさんたちの間隔
	/// <summary>
	/// The hand starts at this position and size. It ends at the End values by tweening position
	/// and scaling the button by end/start, for example 556/173 ≈ 3.21 across and 569/177 ≈ 3.21
	/// down.
	/// </summary>
	public const float StartXBigHand = 55.0f;
	public const float StartYBigHand = -95.0f;
	public const float StartSizeXBigHand = 173.0f;
	public const float StartSizeYBigHand = 177.0f;
	public const float EndXBigHand = 31.0f;
	public const float EndYBigHand = 47.0f;
	public const float EndSizeXBigHand = 556.0f;
	public const float EndSizeYBigHand = 569.0f;
	/// <summary>
	/// The ending image falls in local Y from -1100 to 0.
	/// </summary>
	public const float StartYEndingOjisan = -1100.0f;
	public const float EndYEndingOjisan = 0.0f;

	public const string MovieLabelOpenStart = "start";
	public const string MovieLabelOpenEnd = "end";
	
	public RoomData.RoomID roomID								= RoomData.RoomID.ojisan01;

	public bool isStart											= false;

	/// <summary>
	/// Recomputed in InitializeRoomOjisans. For the room being laid out, it is the left-to-right
	/// cursor.
	/// </summary>
	public float totalOjisanWidth								= 0.0f;				// これまで出現したおじさんの領域の横幅
	/// <summary>
	/// Recomputed for each room before that room's sprites are placed.
	/// </summary>
	public float roomOjisanWidth								= 0.0f;				// 1部屋のおじさんの領域の横幅

	// UI
	public CompleteSceneGUI completeSceneGUI;
	public UISprite completeBG;
	public Transform roomOjisans;												// 各部屋のおじさんたちの親
	public List<UISprite> imageRoomOjisans;										// おじさんたちのimage
	/// <summary>
	/// Indexed by room index starting at 0, that is RoomID minus one. It gives how many of that
	/// room's six sprite slots are used.
	/// </summary>
	public List<int> ojisanByRoomID;											// 各部屋に居るおじさんの数

	public Transform completeRoom;												// クリア部屋の画面
	public Transform btnBigHand;												// 巨大な手のボタン
	public BoxCollider boxBtnBigHand;
	public UISprite imageBigHand;												// 巨大な手のimage
	public UISprite imageCompleteOjisan;										// 登場するおじさんのimage
	public UISprite imageTouch;													// タッチを促すときのimage

	public Transform ending;													// エンディングの画面
	public UISprite imageOjisanTemp;											// おじさんランドの画像
	public Transform btnEndingTouch;											// タッチようのボタン
	public BoxCollider boxBtnEndingTouch;
	public UISprite imageEndingTouch;											// タッチを促すときのimage

	// 内部パラメータ類
	public CompleteType completeType			= CompleteType.CompleteRoom;	// クリア演出を行うタイプ

	public float timeWaitStartScale;											// 演出開始から巨大な手が拡大し始めるまでの時間
	public float timeBigHandScale;												// 巨大な手が拡大する時間
	public float waitBigHandScale;												// 巨大な手が出現してから拡大完了するまでの時間
	public float timeLookTouch;													// タッチを促す動画１ループの時間
	public float timeFadeTouch;													// タッチを促す動画のフェードイン・アウトの時間
	public float waitFadeTouch;													// タッチを促す動画のフェードアウト完了からフェードイン開始までの時間

	public float timeWaitStartEnding;											// エンディング演出開始から、おじさんたちが登場し始めるまでの時間
	public float timeMoveEndingOjisan;											// エンディングのおじさんが落ちてくる時間
	public float waitMoveEndingOjisan;											// エンディングのおじさんが出現してから落下し始めるまでの時間
	public float shakeXEndingOjisan;											// エンディングのおじさんが落ちるときに揺れる横の大きさ
	public float shakeXRateEndingOjisan;										// エンディングのおじさんが落ちるときに、基礎の横の大きさに対する揺れ大きさの割合

	public float timeWaitOpenOjisan;											// 巨大な手を触ってから最初のおじさんが出現するまでの時間
	public float timeWaitFlyOjisan;												// 巨大な手を触ってからフローティングおじさんが出現するまでの時間
	public float timeNextFlyOjisan;												// フローティングおじさんたちの更新の間隔
	public float timeFlyOjisan;													// フローティングおじさんたちが移動する時間
	public float waitFlyOjisan;													// フローティングおじさんたちが出現してから移動を始めるまでの時間
	public float leftXFlyOjisan;												// フローティングおじさんたちが出現する左横座標
	public float rightXFlyOjisan;												// フローティングおじさんたちが去る右横座標
	public float yFlyOjisan;													// フローティングおじさんたちの縦座標

	public float timeWaitLastFlyOjisan;											// 最後のフローティングおじさんが出現して去るまでの時間

	void Awake()
	{
	}

	// Use this for initialization
	void Start ()
	{
		// 全部屋クリアならエンディング
		roomID = DataManager.Instance.selectedRoomID;
		// TrueForAll also returns true for an empty list, so with no room data the ending is
		// chosen.
		completeType = DataManager.Instance.roomDataList.TrueForAll( room => room.CaughtKindCount() == RoomData.OjisanKindCount ) ? CompleteType.Ending : CompleteType.CompleteRoom;
		// Exactly one of the two screens is active, matching completeType.
		completeRoom.gameObject.SetActive( completeType == CompleteType.CompleteRoom );
		ending.gameObject.SetActive( completeType == CompleteType.Ending );
		if( completeType == CompleteType.CompleteRoom ) {
			GoogleAnalytics.TrackPageView( GAEvent.Complete.BookComp );
			StartCoroutine( CoroutineCompleteRoom() );
		} else {
			GoogleAnalytics.TrackPageView( GAEvent.Complete.BookAllComp );
			StartCoroutine( CoroutineEnding() );
		}
	}

	IEnumerator CoroutineCompleteRoom()
	{
		// Position and size are reset before the wait, so the hand is small while the scene opens.
		btnBigHand.localPosition = new Vector3( StartXBigHand, StartYBigHand, 0 );
		imageBigHand.width = (int)StartSizeXBigHand;
		imageBigHand.height = (int)StartSizeYBigHand;
		yield return new WaitForSeconds( timeWaitStartScale );

		// 巨大な手の拡大
		TweenPosition.Begin( btnBigHand.gameObject, timeBigHandScale, new Vector3( EndXBigHand, EndYBigHand, 0 ) );
		// The sprite was just set to the start size, so scaling by end/start gives the end size in
		// pixels.
		TweenScale.Begin( btnBigHand.gameObject, timeBigHandScale, new Vector3( EndSizeXBigHand / StartSizeXBigHand, EndSizeYBigHand / StartSizeYBigHand, 1 ) );
		// This wait runs from the start of the tweens. If it is shorter than timeBigHandScale, the
		// hand becomes touchable while it is still growing.
		yield return new WaitForSeconds( waitBigHandScale );
		boxBtnBigHand.enabled = true;
		// Started by string name so that CoroutineOpenOjisan can stop it with StopCoroutine on the
		// same name.
		StartCoroutine( "CoroutineBlinkTouch", imageTouch );
	}

	// 巨大な手を触ってから：各部屋のおじさんたち、フローティングおじさん、結果ダイアログ
	IEnumerator CoroutineOpenOjisan()
	{
		// The blink may stop mid-fade, so the image is hidden outright on the next line.
		StopCoroutine( "CoroutineBlinkTouch" );
		imageTouch.gameObject.SetActive( false );
		// The collider is turned off so the hand cannot be touched again during the sequence.
		boxBtnBigHand.enabled = false;
		// Every row is built before the parent is shown, so no sprite appears at a stale position.
		InitializeRoomOjisans();
		yield return new WaitForSeconds( timeWaitOpenOjisan );
		roomOjisans.gameObject.SetActive( true );
		// The difference makes timeWaitFlyOjisan count from the touch, just as timeWaitOpenOjisan
		// does.
		yield return new WaitForSeconds( timeWaitFlyOjisan - timeWaitOpenOjisan );

		imageCompleteOjisan.gameObject.SetActive( true );
		// RoomID starts at 1 and the lists start at 0, so ojisan01 maps to room 0.
		int room = (int)roomID - 1;
		for( int i = 0; i < ojisanByRoomID[room]; i++ ) {
			imageCompleteOjisan.spriteName = imageRoomOjisans[room * MaxRoomOjisan + i].spriteName;
			imageCompleteOjisan.transform.localPosition = new Vector3( leftXFlyOjisan, yFlyOjisan, 0 );
			// One image is reused for every figure. Each pass moves it back to the left and starts
			// a new tween that waits waitFlyOjisan before it flies to the right.
			TweenPosition.Begin( imageCompleteOjisan.gameObject, timeFlyOjisan, new Vector3( rightXFlyOjisan, yFlyOjisan, 0 ) ).delay = waitFlyOjisan;
			// Figures before the last wait timeNextFlyOjisan, and the last waits
			// timeWaitLastFlyOjisan. With 6 figures, i = 0..4 use the first wait and i = 5 the
			// second. With 0 figures the loop is skipped and the dialog opens at once.
			yield return new WaitForSeconds( i < ojisanByRoomID[room] - 1 ? timeNextFlyOjisan : timeWaitLastFlyOjisan );
		}
		imageCompleteOjisan.gameObject.SetActive( false );
		completeSceneGUI.OpenDialog( CompleteSceneGUI.DialogType.ResultCompleteRoom );
	}

	IEnumerator CoroutineEnding()
	{
		yield return new WaitForSeconds( timeWaitStartEnding );
		// The ending moves one image and needs no per-room layout.
		Transform ojisan = imageOjisanTemp.transform;
		ojisan.localPosition = new Vector3( 0, StartYEndingOjisan, 0 );
		ojisan.gameObject.SetActive( true );
		yield return new WaitForSeconds( waitMoveEndingOjisan );

		// 揺れながら落ちてくる
		for( float time = 0.0f; time < timeMoveEndingOjisan; time += Time.deltaTime ) {
			float rate = time / timeMoveEndingOjisan;
			ojisan.localPosition = new Vector3( Mathf.Sin( rate * Mathf.PI * 2.0f ) * shakeXEndingOjisan * shakeXRateEndingOjisan, Mathf.Lerp( StartYEndingOjisan, EndYEndingOjisan, rate ), 0 );
			yield return null;
		}
		// The loop never reaches rate 1, so the final position is set exactly here.
		ojisan.localPosition = new Vector3( 0, EndYEndingOjisan, 0 );
		boxBtnEndingTouch.enabled = true;
		StartCoroutine( "CoroutineBlinkTouch", imageEndingTouch );
	}

	// タッチを促すimageの点滅
	IEnumerator CoroutineBlinkTouch( UISprite image )
	{
		// This is not an iterator itself. It returns LoopUtil.doBlink's enumerator built with this
		// class's touch timing, and StartCoroutine runs that enumerator.
		return LoopUtil.doBlink( image.gameObject, timeLookTouch, timeFadeTouch, waitFadeTouch );
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// The figures of each finished room go in one centred row, and the rows step downward. The row
	/// width is the margin times (count - 1) plus the scaled widths. For 3 sprites 100 wide at
	/// 0.75, that is 18 + 225 = 243, and the centres land at -84, 0 and 84.
	/// </summary>
	public void InitializeRoomOjisans()
	{
		int row = 0;
		for( int room = 0; room < AppConst.MaxRoom; room++ ) {
			// クリアした部屋のおじさんを1列に、中央揃えで並べる
			bool isComplete = DataManager.Instance.roomDataList[room].CaughtKindCount() == RoomData.OjisanKindCount;
			roomOjisanWidth = MarginOjisan * ( ojisanByRoomID[room] - 1 );
			for( int i = 0; i < ojisanByRoomID[room]; i++ )
				roomOjisanWidth += imageRoomOjisans[room * MaxRoomOjisan + i].width * RoomOjisanRate;
			// Resets the cursor to the row's left edge for each room.
			totalOjisanWidth = 0.0f;
			// All six slots are visited so that unused or unfinished ones are deactivated. Hidden
			// slots still receive positions.
			for( int i = 0; i < MaxRoomOjisan; i++ ) {
				UISprite image = imageRoomOjisans[room * MaxRoomOjisan + i];
				float width = image.width * RoomOjisanRate;
				image.gameObject.SetActive( isComplete && i < ojisanByRoomID[room] );
				image.transform.localScale = Vector3.one * RoomOjisanRate;
				// Centre = cursor + half width - half row width. The row step uses this sprite's
				// scaled height plus the margin.
				image.transform.localPosition = new Vector3( totalOjisanWidth + width / 2 - roomOjisanWidth / 2, -row * ( image.height * RoomOjisanRate + MarginOjisan ), 0 );
				totalOjisanWidth += width + MarginOjisan;
			}
			// Only finished rooms take a row, so an unfinished room leaves no gap.
			if( isComplete ) { row++; }
		}
	}
}
