// Store purchase: the store stand-in never pays; only a receipt handed to the store callback,
// checked by the stand-in verification server, completes a purchase.
using System;
using System.Text;
using UnityEngine;
using Xunit;

public class PurchaseTests
{
	static string Receipt(string json) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(json)); }

	internal static readonly string Paid = Receipt("{\"product_id\":\"" + AppConst.ProductIDPayFood + "\",\"purchase_date\":\"2024-01-01 00:00:00 Etc/GMT\"}");

	[Fact]
	public void ReceiptFromStoreCallbackCompletesPurchaseWithoutItPurchaseFails()
	{
		string output = HostRun.Run(HostRun.NewSave(),
			"send Title/DebugPurchase OnClickButtonFood", "wait 29", "show Title/DebugPurchase/LabelResult", "wait 2",
			"show Title/DebugPurchase/LabelResult",
			"send Title/DebugPurchase OnClickButtonFood", "send Title/DebugPurchase PurchaseCallback " + Paid, "wait 5",
			"show Title/DebugPurchase/LabelResult");
		string[] shown = output.Split("> show");
		Assert.Contains("[log] _AppStorePurchaseTransction", shown[0]);
		Assert.Contains("label=\"\"", shown[1]);
		Assert.Contains("label=\"課金結果 : 失敗\\n\"", shown[2]);
		Assert.Contains("label=\"課金結果 : 成功\\n" + AppConst.ProductIDPayFood + "\"", shown[3]);
	}

	/// <summary>Buys, hands the receipt to the store callback and returns what the purchase reported.</summary>
	static string Buy(string url, string receipt)
	{
		Environment.SetEnvironmentVariable("VERIFY_RECEIPT_URL", url);
		TicketPurchase ticket = new GameObject("Ticket").AddComponent<TicketPurchase>();
		string result = null;
		ticket.Initialize(AppConst.ProductIDPayFood, () => result = "complete", () => result = "error");
		ticket.Purchase();
		ticket.PurchaseCallback(receipt);
		for (int second = 0; second < 6 && result == null; second++) Engine.Step(1f); // the first look, long before the time-out
		return result;
	}

	[Fact]
	public void BadStatusHttpErrorOrReceiptWithoutTheProductFail()
	{
		string url = ReceiptServer.Start();
		Assert.Equal("complete", Buy(url, Paid));
		Assert.Equal("error", Buy(url, "not-a-receipt"));
		Assert.Equal("error", Buy(url.Replace("verifyReceipt/", ""), Paid));
		Assert.Equal("error", Buy(url, Receipt("{\"purchase_date\":\"2024-01-01 00:00:00 Etc/GMT\"}")));
	}
}
