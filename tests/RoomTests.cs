// Room play: through the host's Room scene, entered by the room list's first door.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class RoomTests
{
	const string EnterRoom = "key A\nwait 2\nsend FusumaList OnClickFusuma1\nwait 3";
	const string OpenDoors = "drag Room/UI/PanelFusumaRight/FusumaRight 80 0";
	const string TapOjisan1 = "tapobj Room/OjisanRoot/Ojisan1";

	/// <summary>A save in room 1 with these ojisan in its first slots, these kinds caught once, asleep an hour.</summary>
	static string Save(int[] present, int[] caught)
	{
		string save = HostRun.NewSave();
		HostRun.UseSave(save);
		present.CopyTo(DataManager.Instance.roomData.presentOjisanIDs, 0);
		foreach (int id in caught) DataManager.Instance.catchDataList[id - 1].count = 1;
		// The last sleep was an hour ago, which the resume test needs to bring figures back.
		DataManager.Instance.lastSleepDate = DateTime.Now.AddHours(-1);
		DataManager.Instance.lastOmikujiDate = DateTime.Now;
		DataManager.Instance.SaveData();
		return save;
	}

	static string Header(int happy, int catches)
	{
		return "LabelHappyPoint (-200.0, 0.0, 0.0) label=\"" + happy + "\"\n  LabelCatchPoint (-40.0, 0.0, 0.0) label=\"" + catches + "\"";
	}

	[Fact]
	public void DoorsDraggedOpenLetFiguresOutAndATapCatchesOne()
	{
		string save = Save(new int[0], new int[0]);
		string output = HostRun.Run(save, EnterRoom, "wait 1", OpenDoors, "wait 25", TapOjisan1, "wait 4",
			"show CommonPermanent/Header", "drag Room/UI/PanelFusumaRight/FusumaRight -50 0", "wait 2", "show Room/UI").Replace("\r", "");
		Assert.Contains("[sound] play FusumaOpen", output);
		Assert.Contains("GoogleAnalytics.TrackPageView /fusuma/open/open_fusuma", output);
		Assert.Matches(@"\[log\] CloneOjisan 1 [1-6]\n\[sound\] play Puff", output);
		Assert.Contains("[sound] play GetPoint", output);
		Assert.Contains("GoogleAnalytics.TrackPageView /ojisan/get/get_ojisan", output);
		// The first catch gives 1 happy point and 1 catch.
		Assert.Contains(Header(1, 1), output);
		Assert.Contains("BtnBook (180.0, 0.0, 0.0) sprite=btn_book\n    ImageNew ", output);
		Assert.Contains("[sound] play FusumaClose", output);
		Assert.Contains("    FusumaRight sprite=fusuma_right01", output);

		HostRun.UseSave(save);
		int caught = DataManager.Instance.catchDataList.FindIndex(c => c.count == 1);
		// The caught kind is one of room 1's six.
		Assert.InRange(caught, 0, 5);
		Assert.Equal(1, DataManager.Instance.catchDataList.Sum(c => c.count));
		Assert.True(DataManager.Instance.catchDataList[caught].isUnlocked && DataManager.Instance.catchDataList[caught].isNew);
		Assert.Equal(1, DataManager.Instance.Point);
	}

	[Fact]
	public void FiguresComeBackAndQuickCatchesCountACombo()
	{
		string output = HostRun.Run(Save(new[] { 1, 2, 3 }, new int[0]), EnterRoom, "wait 1",
			TapOjisan1, "wait 3", "tapobj Room/OjisanRoot/Ojisan2", "wait 8", "tapobj Room/OjisanRoot/Ojisan3", "wait 3",
			"show CommonPermanent/Header").Replace("\r", "");
		Assert.Contains("[log] CloneOjisan 3 3", output);
		Assert.DoesNotContain("Puff", output);
		// 1, then 2 for the second within ComboDurationTime, then 1 again
		Assert.Single(Regex.Matches(output, @"\[movie\] OjisanLight ComboOne"));
		// Three catches, 4 points: 1 plus 2 for the combo plus 1.
		Assert.Contains(Header(4, 3), output);
	}

	[Fact]
	public void TimeAsleepWithDoorsOpenBringsFiguresUpToTheRoomLevel()
	{
		// No kinds caught gives level 1 and three caught gives level 2; each run must end with
		// that many figures.
		foreach (var level in new[] { (new int[0], AppConst.StatusRoomOjisanCountLebel1), (new[] { 1, 2, 3 }, AppConst.StatusRoomOjisanCountLebel2) })
		{
			string output = HostRun.Run(Save(new int[0], level.Item1), EnterRoom, "wait 1", OpenDoors, "wait 2", "resume", "wait 2",
				"show Room/OjisanRoot");
			// The two-space indent counts only direct children of OjisanRoot.
			Assert.Equal(level.Item2, Regex.Matches(output, @"^  Ojisan\d+ ", RegexOptions.Multiline).Count);
		}
	}

	[Fact]
	public void FirstCatchOfTheSixthKindClearsTheRoom()
	{
		string output = HostRun.Run(Save(new[] { 6 }, new[] { 1, 2, 3, 4, 5 }), EnterRoom, "wait 1", TapOjisan1, "wait 4");
		Assert.Contains("[scene] Complete", output);

		string again = HostRun.Run(Save(new[] { 6 }, new[] { 1, 2, 3, 4, 5, 6 }), EnterRoom, "wait 1", TapOjisan1, "wait 4");
		Assert.Contains("get_ojisan", again);
		Assert.DoesNotContain("[scene] Complete", again);
	}

	[Fact]
	public void ObasanStaysAwayAtNightAndOtherwiseTakesThreeTaps()
	{
		RoomScene room = new UnityEngine.GameObject("Room").AddComponent<RoomScene>();
		room.CalcObasanNotGenerateTime();
		long today = new DateTimeOffset(DateTime.Today).ToUnixTimeSeconds();
		// No obasan from hour 0 to 7, today and tomorrow alike.
		Assert.All(new[] { 0, 7, 24, 31 }, hour => Assert.True(room.IsObasanNotGenerateTime(today + hour * 3600L)));
		Assert.All(new[] { 8, 23, 32 }, hour => Assert.False(room.IsObasanNotGenerateTime(today + hour * 3600L)));

		string tap = "tapobj Room/OjisanRoot/Obasan";
		string output = HostRun.Run(Save(new[] { 1 }, new int[0]), EnterRoom, "wait 1", OpenDoors, "wait 63",
			tap, tap, "show Room/OjisanRoot", tap, "wait 3", "show CommonPermanent/Header", "show Room/OjisanRoot").Replace("\r", "");
		// If the run fell in the night window, only her absence can be checked.
		if (room.IsObasanNotGenerateTime(DateTimeOffset.Now.ToUnixTimeSeconds() - 60))
		{
			Assert.DoesNotContain("CloneObasan", output);
			return;
		}
		Assert.Contains("  Obasan (", output);
		Assert.Contains("GoogleAnalytics.TrackPageView /obasan/get/get_obasan_fusuma", output);
		// Two taps leave her in the room; the third catches her for the bonus.
		Assert.Contains("label=\"" + CatchBonus.Find(1).point + "\"", output);
		Assert.DoesNotContain("  Obasan (", output.Substring(output.LastIndexOf("> show")));
	}

	[Fact]
	public void ObasanOverTheSixthKindCountsOnHerOwnEntryAndTheKindStillClearsTheRoom()
	{
		string save = Save(new[] { 6 }, new[] { 1, 2, 3, 4, 5 });
		// A noon time makes her come whatever the real hour.
		string tap = "tapobj Room/OjisanRoot/Obasan", noon = new DateTimeOffset(DateTime.Today.AddHours(12)).ToUnixTimeSeconds().ToString();
		string output = HostRun.Run(save, EnterRoom, "wait 1", "send Room GenerateObasan " + noon, "wait 1", tap, tap, tap, "wait 3",
			"show CommonPermanent/Header", TapOjisan1, "wait 5").Replace("\r", "");
		Assert.Contains("[log] CloneObasan 1 " + ((ObasanData.ObasanID)6 - 3), output);
		Assert.Contains("label=\"" + CatchBonus.Find(1).point + "\"", output);
		// Her catch lights no new mark in the book.
		Assert.DoesNotContain("ImageNew", output.Split(TapOjisan1)[0]);	// her entry is not in the book
		Assert.Contains("[scene] Complete", output);

		HostRun.UseSave(save);
		CatchData obasan = DataManager.Instance.catchDataList[ObasanData.Index((ObasanData.ObasanID)6 - 3)];
		Assert.True(obasan.count == 1 && obasan.isUnlocked);
		// The ojisan tap still counted kind 6 on its own entry and cleared the room.
		Assert.Equal(1, DataManager.Instance.catchDataList[5].count);
	}
}
