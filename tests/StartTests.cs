// Start, title and sound: through the host's Title scene.
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartBringsPersistentObjectsOnceAndTheyOutliveSceneLoads()
	{
		string output = HostRun.Run(HostRun.NewSave(), "key A", "wait 2", "show");
		string afterLoad = output.Substring(output.IndexOf("[scene] Omikuji"));
		foreach (string name in new[] { "AppManager", "AudioManager", "CommonPermanent", "  Header", "  Dialog", "  Tutorial", "  MainCamera" })
			Assert.Single(Regex.Matches(afterLoad, "^" + name + "( |\\r?$)", RegexOptions.Multiline));
		Assert.DoesNotContain("\nTitle", afterLoad);
	}

	[Fact]
	public void TitleStartsGameByKeyOrButtonAndOpensLinks()
	{
		string byKey = HostRun.Run(HostRun.NewSave(), "key A", "wait 2");
		Assert.Contains("[scene] Omikuji", byKey);
		Assert.Contains("[sound] play TouchTitle", byKey);

		string byButton = HostRun.Run(HostRun.NewSave(), "send Title OnClickBtnBG", "send Title OnClickBtnOjisanSite",
			"send Title OnClickBtnStart", "send Title OnClickBtnStart", "wait 2");
		Assert.Contains("[url] http://www.studio-site.example/ojisan", byButton);
		Assert.Contains("[url] " + AppConst.YouseiOjisanSiteURL, byButton);
		Assert.Single(Regex.Matches(byButton, @"\[scene\] Omikuji"));
	}

	[Fact]
	public void BgmTrackLoopsWhenEnabledAndSoundsFollowTheSettings()
	{
		string on = HostRun.Run(HostRun.NewSave(), "key A", "wait 1");
		Match track = Regex.Match(on, @"\[sound\] play BGM(\d\d) \(loop\)");
		Assert.True(track.Success);
		Assert.InRange(int.Parse(track.Groups[1].Value), 4, 11);

		string save = HostRun.NewSave();
		HostRun.UseSave(save);
		DataManager.Instance.BgmEnabled = false;
		DataManager.Instance.SeEnabled = false;
		string off = HostRun.Run(save, "key A", "wait 1");
		Assert.DoesNotContain("[sound] play", off);
	}
}
