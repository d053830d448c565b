using UnityEngine;
using AnimationOrTween;

// Debug
using System.IO;			// ファイル書き込み

public class DebugPurchase : MonoBehaviour {

	/// <summary>
	/// {0} is the result and {1} the detail, filled with string.Format.
	/// </summary>
	public const string TextResult = "課金結果 : {0}\n{1}";

	/// <summary>
	/// Private and not serialized, so it is not set from the inspector.
	/// </summary>
	private TicketPurchase ticketPurchase;
	
	public UILabel labelResult;

	#region Unity

	protected void Awake() { }

	protected void Start() { }
	void Update(){ return; }

	#endregion Unity


	public void OnClickButtonFood() {
	} // end OnClickButtonFood


	public void PurchaseComplete() {
	}

	public void PurchaseError() {
	}
}
