/*
 * Wraps one store purchase. Initialize stores the product ID and two callbacks, and Purchase
 * registers this GameObject's PurchaseCallback with AppStorePurchase, starts the transaction and
 * starts a polling coroutine. When the store answers, PurchaseCallback builds a receipt and starts
 * its verification. The coroutine calls onComplete only for a verified receipt of the same
 * product, and onError on any failure or after about 30 seconds.
 */
using System;
using System.Collections;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

using System.IO;			// ファイル書き込み

public class TicketPurchase : MonoBehaviour {

	// 通信の間隔
	const float WaitVerifyReceiptLoop = 5f; // 初回5秒見てから３秒欠番、状態を確認する、30秒経過したら課金に失敗したとみなす、２回失敗したら失敗処理をする。

	// 購入状態
	#region enum

	public enum PurchaseProgress {
		None,
		Calling,
	}

	#endregion enum

	// 変数
	#region 変数
	
	private string productID;
	/// <summary>
	/// Calling from Purchase until the polling coroutine reaches a result or gives up.
	/// </summary>
	public TicketPurchase.PurchaseProgress progress;
	public string errorMsg;
	private string keyResponse;
	private AppStoreReciept reciept;

	#endregion 変数

	#region デリゲート

	public OnComplete onComplete;
	public OnError onError;

	#endregion デリゲート

	#region Purchase

	public void Initialize( string productID, OnComplete onComplete, OnError onError ) {
		this.productID = productID;
		this.onComplete = onComplete;
		this.onError = onError;
	}

	/// <summary>
	/// 購入ボタンが押されたとき
	/// </summary>
	public void Purchase() {
		this.progress = PurchaseProgress.Calling;
		this.errorMsg = null;
		// Clearing the old receipt keeps the polling loop from accepting the answer of an earlier
		// purchase.
		this.reciept = null;

		// ストアの結果はPurchaseCallbackに届く
		AppStorePurchase.Install( this.gameObject.name, "PurchaseCallback" );
		AppStorePurchase.StartTransaction( this.productID );

		StartCoroutine( "WaitVerifyReceipt" );
	}

	/// <summary>
	/// Looks every WaitVerifyReceiptLoop whether the receipt has come and been checked.
	/// </summary>
	IEnumerator WaitVerifyReceipt() {
		// Six checks, at about 5, 10, ..., 30 seconds after Purchase: time is 0, 5, ..., 25 before
		// each wait, and leaving the loop means the store or the verification never finished.
		for( float time = 0f; time < 30f; time += WaitVerifyReceiptLoop ) {
			yield return new WaitForSeconds( WaitVerifyReceiptLoop );

			// No receipt yet, or one whose verification is still running, waits for the next
			// check.
			if( this.reciept == null || this.reciept.runningHttp ) { continue; }

			// progress is reset before the callback runs, so the callback already sees None.
			this.progress = PurchaseProgress.None;
			// The receipt must be the one of the product bought; an answer without it fails.
			if( this.reciept.httpError || this.reciept.parseError || this.reciept.status != 0 || this.reciept.productID != this.productID ) {
				this.onError();
			} else {
				this.onComplete();
			}
			yield break;
		}
		this.progress = PurchaseProgress.None;
		this.onError();
	}

	
	#endregion Purchase
	
	/// <summary>
	/// クエリ(Get・POST)
	/// </summary>
	/// <param name="param">Param.</param>
	public void PurchaseCallback( string param ) {
		// Each store answer replaces the receipt. Verify runs as a coroutine on this object while
		// the polling loop waits on its runningHttp flag.
		this.reciept = ScriptableObject.CreateInstance<AppStoreReciept>();
		this.reciept.SetReciept( param );
		StartCoroutine( this.reciept.Verify() );
	}

	#region Custom Delegate

	public delegate void OnComplete();
	public delegate void OnError();

	#endregion Custom Delegate
}
