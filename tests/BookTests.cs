// Book: entries, page turns within range and the one-time share bonus, through the host's Book scene.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class BookTests
{
	static readonly string[] ToBook = { "key A", "wait 2", "send CommonPermanent/Header OnClickBtnBook", "wait 2" };

	[Fact]
	public void BookShowsCaughtOnesTurnsPagesInRangeAndGivesShareBonusOnce()
	{
		string save = HostRun.NewSave();
		HostRun.UseSave(save);
		DataManager.Instance.catchDataList[0].Unlock();
		// Entry 19 is never shown, so it must keep isNew on reload.
		DataManager.Instance.catchDataList[19].Unlock();	// page 4, not looked at
		DataManager.Instance.lastOmikujiDate = DateTime.Now;
		DataManager.Instance.SaveData();
		// Each key press and each AccessToAnotherPage turns one page.
		string output = HostRun.Run(save, ToBook.Concat(new[] { "show Book",
			"send Book AccessToAnotherPage LEFT", "show Book/LabelPage",
			"key RightArrow", "send Book AccessToAnotherPage RIGHT", "show Book/LabelPage",
			"key LeftArrow", "show Book/LabelPage",
			"send Book/BtnPage6 OnClickBtnSelectPage", "show Book/LabelPage",
			"key RightArrow", "key RightArrow", "key RightArrow", "send Book AccessToAnotherPage RIGHT", "show Book/LabelPage",
			"send Book/BtnPage1 OnClickBtnSelectPage", "send Book OnClickBtnOjisan2", "send Book OnClickBtnOjisan1",
			"send Book OnClickBtnTwitter", "send Book OnClickBtnFacebook", "show CommonPermanent/Header/LabelHappyPoint" }).ToArray());
		Assert.Contains("Ojisan1 (-150.0, 200.0, 0.0) sprite=book_ojisan01\n    LabelName (0.0, -80.0, 0.0) label=\"おじさん01\"", output);
		// Only the full Book dump holds these: the first page's entries other than the unlocked
		// entry 0.
		Assert.Equal(5, Regex.Matches(output, "sprite=book_lock\n.*label=\"？？？\"").Count);
		// Pages seen: 1, then 1 (LEFT stops at the first page), then 3 (key plus send turn twice),
		// 2, 6, and 9 (6 plus four turns stops at the last page).
		Assert.Equal("1 1 3 2 6 9", string.Join(" ", Regex.Matches(output, "label=\"(\\d)/9\"").Select(m => m.Groups[1].Value)));
		Assert.Single(Regex.Matches(output, @"\[sound\] play OjisanDetail"));
		string message = Uri.EscapeDataString(string.Format(BookSceneGUI.ShareMessageFormat, "おじさん01"));
		Assert.Contains("[url] " + SocialLinkUtil.TwitterUrl + message, output);
		Assert.Contains("[url] " + SocialLinkUtil.FacebookUrl + message, output);
		// Twitter and Facebook both shared, yet only one 50-point bonus was added.
		Assert.Contains("LabelHappyPoint (-200.0, 0.0, 0.0) label=\"50\"", output);

		HostRun.UseSave(save);
		Assert.False(DataManager.Instance.catchDataList[0].isNew);
		Assert.True(DataManager.Instance.catchDataList[19].isNew);
		output = HostRun.Run(save, ToBook.Concat(new[] { "send Book OnClickBtnOjisan1", "send Book OnClickBtnMixi",
			"show CommonPermanent/Header/LabelHappyPoint" }).ToArray());
		Assert.Contains("[url] " + SocialLinkUtil.MixiUrl + message, output);
		// Sharing again in a later session gives no second bonus.
		Assert.Contains("label=\"50\"", output);
	}
}
