// Fortune and complete: through the host's Omikuji and Complete scenes; the game-day rule.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class FortuneTests
{
	[Fact]
	public void FirstStartOfDayDrawsFortuneOnceThenRoomList()
	{
		string save = HostRun.NewSave();
		string first = HostRun.Run(save, "key A", "wait 6", "show Omikuji", "show CommonPermanent/Header",
			"send Omikuji OnClickBtnNext", "send Omikuji OnClickBtnNext", "wait 1");
		Assert.Contains("TrackPageView " + GAEvent.LoginCount.Ojisan, first);
		// The drawn ojisan's id is read from its two-digit sprite name.
		int id = int.Parse(Regex.Match(first, @"ImageOjisan sprite=ojisan(\d\d)").Groups[1].Value);
		Assert.InRange(id, 1, AppConst.MaxOjisanOmikujiID);
		Assert.Contains("LabelOjisanName (50.0, -150.0, 0.0) label=\"" + RoomData.GetOjisanName(id) + "\"", first);
		string points = Regex.Match(first, @"LabelPoint .* label=""(\d+)""").Groups[1].Value;
		// The header shows the points the fortune gave; the saved Point is checked against the
		// same number below.
		Assert.Contains("LabelHappyPoint (-200.0, 0.0, 0.0) label=\"" + points + "\"", first);
		// The two Next taps lead to the room list exactly once.
		Assert.Single(Regex.Matches(first, @"\[scene\] FusumaList"));

		HostRun.UseSave(save);
		Assert.Equal(int.Parse(points), DataManager.Instance.Point);
		string again = HostRun.Run(save, "key A", "wait 2");
		Assert.DoesNotContain("[scene] Omikuji", again);
		Assert.Contains("[scene] FusumaList", again);
	}

	[Fact]
	public void GameDayStartsAtDayStartHour()
	{
		HostRun.UseSave(HostRun.NewSave());
		Assert.True(OmikujiScene.IsFirstStartOfDay(DateTime.Now));
		// Drawn a minute before DayStartHour, so it belongs to the previous game day and
		// DayStartHour itself starts a new one.
		DataManager.Instance.lastOmikujiDate = new DateTime(2024, 5, 1, AppConst.DayStartHour - 1, 59, 0);
		Assert.False(OmikujiScene.IsFirstStartOfDay(new DateTime(2024, 5, 1, AppConst.DayStartHour - 1, 59, 59)));
		Assert.True(OmikujiScene.IsFirstStartOfDay(new DateTime(2024, 5, 1, AppConst.DayStartHour, 0, 0)));
		DataManager.Instance.lastOmikujiDate = new DateTime(2024, 5, 1, AppConst.DayStartHour, 0, 0);
		// A draw at DayStartHour on 1 May lasts until DayStartHour on 2 May, not until midnight.
		Assert.False(OmikujiScene.IsFirstStartOfDay(new DateTime(2024, 5, 2, AppConst.DayStartHour - 1, 0, 0)));
		Assert.True(OmikujiScene.IsFirstStartOfDay(new DateTime(2024, 5, 2, AppConst.DayStartHour, 0, 0)));
	}

	[Fact]
	public void RoomClearShowsHandThenClearedRoomsInRowsAndDialogOrTheEndingAfterTheLast()
	{
		// Kinds 1 to 5 plus 13 to 18 are caught; catching kind 6 clears room 1, with room 3
		// already cleared.
		string output = HostRun.Run(Cleared(1, 2, 3, 4, 5, 13, 14, 15, 16, 17, 18), ToRoomAndCatch.Concat(new[] { "wait 4", "show Complete",
			"send Complete OnClickBtnBigHand", "wait 6", "show Complete/CompleteRoom/RoomOjisans", "show CommonPermanent/Dialog",
			"send CommonPermanent/Dialog OnClickBtnDialogOK", "wait 1" }).ToArray());
		Assert.Contains("TrackPageView " + GAEvent.Complete.BookComp, output);
		Assert.Contains("BtnBigHand (31.0, 47.0, 0.0) sprite=big_hand", output);
		Assert.Contains("Ojisan01 (-210.0, 0.0, 0.0)", output);
		// Only cleared rooms get rows: room 3 sits in the second row at y -84 because room 2 is
		// not cleared.
		Assert.Contains("Ojisan18 (210.0, -84.0, 0.0)", output);
		Assert.DoesNotContain("Ojisan07", output);
		Assert.Contains("label=\"おめでとう！", output);
		Assert.Contains("[scene] FusumaList", output.Substring(output.LastIndexOf("OnClickBtnDialogOK")));

		// Every kind but 6 is caught, so the catch clears the last room and the ending plays
		// instead of the dialog.
		string ending = HostRun.Run(Cleared(Enumerable.Range(1, AppConst.MaxOjisanID).Where(id => id != 6).ToArray()), ToRoomAndCatch.Concat(new[] {
			"wait 8", "show Complete/Ending", "send Complete OnClickBtnEndingTouch", "wait 1" }).ToArray());
		Assert.Contains("TrackPageView " + GAEvent.Complete.BookAllComp, ending);
		Assert.Contains("  ImageOjisanTemp sprite=ojisan_land\n  BtnEndingTouch (0.0, 0.0, 1.0)\n  ImageEndingTouch", ending.Replace("\r", ""));
		Assert.Contains("[scene] FusumaList", ending.Substring(ending.LastIndexOf("OnClickBtnEndingTouch")));
	}

	/// <summary>
	/// The first slot holds ojisan 6 (see Cleared), so this tap catches the kind that finishes room
	/// 1.
	/// </summary>
	static readonly string[] ToRoomAndCatch = { "key A", "wait 2", "send FusumaList OnClickFusuma1", "wait 4", "tapobj Room/OjisanRoot/Ojisan1" };

	/// <summary>A save with the fortune drawn, ojisan 6 in room 1 and these kinds caught.</summary>
	static string Cleared(params int[] caught)
	{
		string save = HostRun.NewSave();
		HostRun.UseSave(save);
		DataManager.Instance.roomData.presentOjisanIDs[0] = 6;
		foreach (int id in caught) DataManager.Instance.catchDataList[id - 1].count = 1;
		DataManager.Instance.lastOmikujiDate = DateTime.Now;
		DataManager.Instance.SaveData();
		return save;
	}
}
