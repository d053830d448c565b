// Room food: the food panel, the shared dialog, the food served and running out, the paid food.
using Xunit;

public class FoodTests
{
	const string Dialog = "CommonPermanent/Dialog", Label = "show CommonPermanent/Dialog/DialogWindow/LabelDialog";
	const string EnterRoom = "key A\nwait 2\nsend FusumaList OnClickFusuma1\nwait 4";

	[Fact]
	public void FreeFoodIsServedAndRunsOutPaidFoodNeedsThePurchase()
	{
		string save = HostRun.NewSave();
		HostRun.UseSave(save);
		new[] { 1, 2 }.CopyTo(DataManager.Instance.roomData.presentOjisanIDs, 0);
		DataManager.Instance.lastOmikujiDate = System.DateTime.Now;
		DataManager.Instance.SaveData();
		// Each piece from the split runs from one show to the next, so it also holds what the
		// commands after that show printed.
		string[] shown = HostRun.Run(save, EnterRoom, "send Room OpenPanelFood", "send Room OnClickBtnFoodFreeS",
			"show " + Dialog, "send " + Dialog + " OnClickBtnDialogYes", "wait 5", "show Room", "send " + Dialog + " OnClickBtnDialogOK",
			"send Room OpenPanelFood", "send Room OnClickBtnFoodPay", "send " + Dialog + " OnClickBtnDialogYes", "wait 1", Label, "wait 30", Label,
			"send " + Dialog + " OnClickBtnDialogOK", "send Room OpenPanelFood", "send Room OnClickBtnFoodPay", "send " + Dialog + " OnClickBtnDialogYes",
			"send Room PurchaseCallback " + PurchaseTests.Paid, "wait 5", Label, "show Room/RoomCommon/Food").Replace("\r", "").Split("> show");
		Assert.Contains("label=\"このごはんをあげるの？\"", shown[1]);
		Assert.Contains("LabelDuration label=\"1時間\"", shown[1]);
		// The page view comes from the Yes after this show.
		Assert.Contains("GoogleAnalytics.TrackPageView /fusuma/can_use/use_can_s_fusuma", shown[1]);
		Assert.Contains("ButtonImage (0.0, -1.0, 0.0) sprite=food_riceball", shown[2]);
		Assert.Contains("ProgressFood (220.0, -440.0, 0.0) value=1.00", shown[2]);
		Assert.Contains("Ojisan1 (0.0, ", shown[2]);
		Assert.Contains("Ojisan2 (0.0, -1.0, 0.0)", shown[2]);
		Assert.Contains("label=\"購入状況を確認しているわよ", shown[3]);
		Assert.Contains("label=\"購入状況を確認したけど、失敗したようね", shown[4]);
		// Before the receipt arrives, nothing about the paid food may be tracked.
		string[] paid = shown[4].Split("PurchaseCallback");
		Assert.DoesNotContain("use_can_p_fusuma", paid[0]);
		Assert.DoesNotContain("buy_premium_fusuma", paid[0]);
		Assert.Contains("GoogleAnalytics.TrackPageView /fusuma/can_buy/buy_premium_fusuma", paid[1]);
		Assert.Contains("GoogleAnalytics.TrackPageView /fusuma/can_use/use_can_p_fusuma", paid[1]);
		Assert.Contains("label=\"ありがとう！", shown[5]);
		Assert.Contains("sprite=food_takoyaki", shown[6]);

		HostRun.UseSave(save);
		// Start the paid food so that only 60 seconds of it remain; the 70-second wait below runs
		// past its end.
		DataManager.Instance.roomData.foodStartTime = System.DateTimeOffset.Now.ToUnixTimeSeconds() - FoodData.Get(FoodData.FoodPay).duration + 60;
		DataManager.Instance.SaveData();
		shown = HostRun.Run(save, EnterRoom, "show Room/RoomCommon/Food", "wait 70", "show Room").Split("> show");
		Assert.Contains("sprite=food_takoyaki", shown[1]);
		Assert.DoesNotContain("ButtonImage", shown[2]);
		Assert.DoesNotContain("ProgressFood", shown[2]);
		// The doors close in this piece because the food ran out during the wait.
		Assert.Contains("[movie] FusumaLeft close", shown[1]);
		HostRun.UseSave(save);
		Assert.Equal(FoodData.FoodID.None, DataManager.Instance.roomData.foodID);
	}

	[Fact]
	public void NoInTheDialogLeavesThePanelAsBeforeTheFoodTap()
	{
		string save = HostRun.NewSave();
		HostRun.UseSave(save);
		DataManager.Instance.tutorialStep = (int)TutorialManager.Tutorial.TutorialLastRoom1 + 1;
		DataManager.Instance.lastOmikujiDate = System.DateTime.Now;
		DataManager.Instance.SaveData();
		// After No, the panel must look as it did before the food tap: the close button keeps its
		// collider and no food is set.
		string[] shown = HostRun.Run(save, EnterRoom, "send Room OpenPanelFood", "wait 1", "send Room OnClickBtnFoodFreeS",
			"send " + Dialog + " OnClickBtnDialogNo", "wait 1", "show Room/UI/PanelFood", "show Room/RoomCommon/Food",
			"send Room OnClickBtnFoodFreeS", Label).Replace("\r", "").Split("> show");
		Assert.Contains("BtnFusumaClose (240.0, 0.0, 0.0) sprite=btnfusumaclose\n", shown[1]);
		Assert.DoesNotContain("(BoxCollider off)", shown[1]);
		Assert.DoesNotContain("ButtonImage", shown[2]);
		// A second tap asks again, so No left nothing half-done.
		Assert.Contains("label=\"このごはんをあげるの？\"", shown[3]);
	}
}
