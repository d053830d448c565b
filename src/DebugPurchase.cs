/*
 * Purchase test screen that uses the TicketPurchase on the same GameObject. Start registers the
 * food product ID with this object's two result methods, and the food button starts a purchase.
 * The outcome is written to labelResult, with the product ID on success and the purchase's
 * errorMsg on failure.
 */
using UnityEngine;
using AnimationOrTween;

// Debug
using System.IO;			// ファイル書き込み

public class DebugPurchase : MonoBehaviour {

	public const string TextResult = "課金結果 : {0}\n{1}";

	private TicketPurchase ticketPurchase;
	
	public UILabel labelResult;

	#region Unity

	protected void Awake() {
		ticketPurchase = GetComponent<TicketPurchase>();
	}

	protected void Start() {
		ticketPurchase.Initialize( AppConst.ProductIDPayFood, this.PurchaseComplete, this.PurchaseError );
	}
	void Update(){ return; }

	#endregion Unity


	public void OnClickButtonFood() {
		ticketPurchase.Purchase();
	} // end OnClickButtonFood


	public void PurchaseComplete() {
		labelResult.text = string.Format( TextResult, "成功", AppConst.ProductIDPayFood );
	}

	public void PurchaseError() {
		labelResult.text = string.Format( TextResult, "失敗", ticketPurchase.errorMsg );
	}
}
