// J11 fortune, J12 complete: through the host's Omikuji and Complete scenes; the game-day rule.
using System;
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
		int id = int.Parse(Regex.Match(first, @"ImageOjisan sprite=ojisan(\d\d)").Groups[1].Value);
		Assert.InRange(id, 1, AppConst.MaxOjisanOmikujiID);
		Assert.Contains("LabelOjisanName (50.0, -150.0, 0.0) label=\"" + RoomData.GetOjisanName(id) + "\"", first);
		string points = Regex.Match(first, @"LabelPoint .* label=""(\d+)""").Groups[1].Value;
		Assert.Contains("LabelHappyPoint (-200.0, 0.0, 0.0) label=\"" + points + "\"", first);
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
		DataManager.Instance.lastOmikujiDate = new DateTime(2024, 5, 1, AppConst.DayStartHour - 1, 59, 0);
		Assert.False(OmikujiScene.IsFirstStartOfDay(new DateTime(2024, 5, 1, AppConst.DayStartHour - 1, 59, 59)));
		Assert.True(OmikujiScene.IsFirstStartOfDay(new DateTime(2024, 5, 1, AppConst.DayStartHour, 0, 0)));
		DataManager.Instance.lastOmikujiDate = new DateTime(2024, 5, 1, AppConst.DayStartHour, 0, 0);
		Assert.False(OmikujiScene.IsFirstStartOfDay(new DateTime(2024, 5, 2, AppConst.DayStartHour - 1, 0, 0)));
		Assert.True(OmikujiScene.IsFirstStartOfDay(new DateTime(2024, 5, 2, AppConst.DayStartHour, 0, 0)));
	}
}
