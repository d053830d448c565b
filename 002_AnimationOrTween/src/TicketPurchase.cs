using System;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

using System.IO;			// ファイル書き込み

/// <summary>
/// Purchase state. The result is reported through onComplete or onError, which RoomSceneGUI sets
/// before calling Purchase.
/// </summary>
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
	public TicketPurchase.PurchaseProgress progress;
	/// <summary>
	/// null means no detail. RoomSceneGUI then shows only its generic failure text.
	/// </summary>
	public string errorMsg;
	private string keyResponse;

	#endregion 変数

	#region デリゲート

	public OnComplete onComplete;
	public OnError onError;

	#endregion デリゲート

	#region Purchase

	public void Initialize( string productID, OnComplete onComplete, OnError onError ) { return; }

	/// <summary>
	/// 購入ボタンが押されたとき
	/// </summary>
	public void Purchase() { return; }

	
	#endregion Purchase
	
	/// <summary>
	/// クエリ(Get・POST)
	/// </summary>
	/// <param name="param">Param.</param>
	public void PurchaseCallback( string param ) {
		return;
	}

	#region Custom Delegate

	/// <summary>
	/// No arguments, so failure detail travels through errorMsg.
	/// </summary>
	public delegate void OnComplete();
	public delegate void OnError();

	#endregion Custom Delegate
}
