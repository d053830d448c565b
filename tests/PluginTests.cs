// Plugins: analytics paths tracked where they happen, the ad banner shown outside the room.
using System.Text.RegularExpressions;
using Xunit;

public class PluginTests
{
	[Fact]
	public void StartTitleAndHeaderAreTrackedOnceAndBannerShows()
	{
		string save = HostRun.NewSave();
		HostRun.UseSave(save);
		DataManager.Instance.lastOmikujiDate = System.DateTime.Now;
		DataManager.Instance.SaveData();
		string first = HostRun.Run(save, "wait 6", "key A", "wait 2", "send FusumaList OnClickFusuma1", "wait 3",
			"send CommonPermanent/Header OnClickBtnHelp", "wait 2", "quit");
		foreach (string path in new[] { GAEvent.Event.FirstTimeStarting, GAEvent.Event.Starting, GAEvent.Button.Title.Start, GAEvent.Button.Header.Help })
			Assert.Single(Regex.Matches(first, "TrackPageView " + path + "\n"));
		// The banner shows, hides in the room, and shows again on the help scene.
		Assert.Matches(@"\[banner\] shown(.|\n)*\[scene\] Room\n(.|\n)*\[banner\] hidden(.|\n)*\[scene\] Help\n(.|\n)*\[banner\] shown", first);
		Assert.EndsWith("GoogleAnalytics.StopSession\n", first);

		string second = HostRun.Run(save, "quit");
		// The first-time event belongs only to the first run on a save.
		Assert.DoesNotContain(GAEvent.Event.FirstTimeStarting, second);
		Assert.Contains(GAEvent.Event.Starting, second);
	}
}
