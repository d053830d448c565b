// Header, dialog, help, how to play and settings: through the host's scenes.
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class UiTests
{
	const string Header = "CommonPermanent/Header";

	[Fact]
	public void HeaderShowsNewMarkBlocksInputWhileChangingAndDisablesTheShownScreensButton()
	{
		string save = HostRun.NewSave();
		HostRun.UseSave(save);
		DataManager.Instance.catchDataList[0].Unlock();
		DataManager.Instance.SaveData();
		string[] shows = HostRun.Run(save, "send " + Header + " OnClickBtnBook", "show " + Header, "wait 1", "show " + Header,
			"send " + Header + " OnClickBtnStage", "wait 1", "show " + Header).Split("> show");
		Assert.Contains("[sound] play DecideHeader", shows[0]);
		Assert.Contains("TrackPageView /button/header/book", shows[0]);
		Assert.Contains("BtnStage (100.0, 0.0, 0.0) sprite=btn_stage (BoxCollider off)", shows[1]);
		Assert.Contains("ImageNew", shows[1]);
		Assert.Contains("[scene] Book", shows[1]);
		Assert.Contains("sprite=btn_book_off (BoxCollider off)", shows[2]);
		Assert.Contains("[scene] FusumaList", shows[2]);
		Assert.Contains("sprite=btn_stage_off (BoxCollider off)", shows[3]);
		Assert.Matches(@"sprite=btn_book\r?\n", shows[3]);
	}

	[Fact]
	public void DialogShowsItsTextsAndSendsYesToTheReceiver()
	{
		HostRun.UseSave(HostRun.NewSave());
		var output = new StringBuilder();
		Engine.Reset();
		Engine.SceneBuilder = Scenes.Build;
		Engine.Output = line => output.AppendLine(line);
		Engine.LoadScene(AppConst.SceneNameTitle);
		Engine.Step(1f / 30f);

		DialogManager.OpenDialog();
		DialogManager.SetText("unlock?");
		DialogManager.SetTextCost("100");
		DialogManager.EnableBtnDialogYesNo();
		DialogManager.EnableInfoCostSmile();
		DialogManager.SetReceiver(GameObject.Find("Title"));
		DialogManager.SetCallWhenClickYes("OnClickBtnOjisanSite");
		Transform window = GameObject.Find("CommonPermanent/Dialog/DialogWindow").transform;
		Assert.Equal("unlock?", window.Find("LabelDialog").GetComponent<UILabel>().text);
		Assert.Equal("100", window.Find("InfoFood/LabelCost").GetComponent<UILabel>().text);
		Assert.False(window.Find("BtnDialogOK").gameObject.activeSelf);
		Assert.True(window.Find("BtnDialogNo").gameObject.activeSelf);
		Assert.False(window.Find("InfoFood/ImageCoin").GetComponent<UISprite>().enabled);

		GameObject dialog = GameObject.Find("CommonPermanent/Dialog");
		dialog.SendMessage("OnClickBtnDialogYes");
		Assert.False(window.gameObject.activeSelf);
		Assert.Contains("[url] " + AppConst.YouseiOjisanSiteURL, output.ToString());

		DialogManager.OpenDialog();
		dialog.SendMessage("OnClickBtnDialogNo");
		Assert.False(window.gameObject.activeSelf);
		Assert.Single(Regex.Matches(output.ToString(), @"\[url\]"));
	}

	[Fact]
	public void HelpButtonsChangeSceneOnceAndOpenTheFanPage()
	{
		string output = HostRun.Run(HostRun.NewSave(), "send " + Header + " OnClickBtnHelp", "wait 1",
			"send Help OnClickBtnFanPage", "send Help OnClickBtnSettings", "send Help OnClickBtnHowToPlay", "wait 1");
		Assert.Contains("[url] " + AppConst.FacebookLinkURL, output);
		Assert.Contains("TrackPageView /button/help/config", output);
		Assert.Contains("[scene] Settings", output);
		Assert.DoesNotContain("[scene] HowToPlay", output);
	}

	[Fact]
	public void HowToPlayFadesBetweenStepsWithoutTheGapFromFourToFiveAndCloses()
	{
		string output = HostRun.Run(HostRun.NewSave(), "send " + Header + " OnClickBtnHelp", "wait 1", "send Help OnClickBtnHowToPlay", "wait 1",
			"send HowToPlay OnClickBtnStep3", "wait 1", "send HowToPlay OnClickBtnHowToWindow", "wait 0.4", "show HowToPlay/HowToWindow",
			"wait 1", "show HowToPlay/HowToWindow", "send HowToPlay OnClickBtnHowToWindow", "wait 0.4", "show HowToPlay/HowToWindow",
			"send HowToPlay OnClickBtnClose", "wait 1");
		string[] shows = output.Split("> show");
		Assert.Contains("ImageStep3 sprite=howto_3 alpha=0.00", shows[1]);
		Assert.DoesNotContain("ImageStep4", shows[1]);
		Assert.Contains("ImageStep4 sprite=howto_4", shows[2]);
		Assert.DoesNotContain("ImageStep3", shows[2]);
		Assert.Contains("ImageStep5", shows[3]);
		Assert.Equal(2, Regex.Matches(output, @"\[scene\] Help").Count);
	}

	[Fact]
	public void SettingsTogglesSwitchSoundShowTheirStateAndAreSaved()
	{
		string save = HostRun.NewSave();
		string output = HostRun.Run(save, "send " + Header + " OnClickBtnHelp", "wait 1", "send Help OnClickBtnSettings", "wait 1",
			"send Settings OnClickBtnConfigBGM", "send Settings OnClickBtnConfigSE", "show Settings", "send Settings OnClickBtnClose", "wait 1");
		Assert.Matches(@"\[sound\] stop BGM\d\d", output);
		Assert.Contains("BtnConfigSE (100.0, 50.0, 0.0) sprite=btn_config_off", output);
		Assert.Contains("BtnConfigBGM (100.0, -50.0, 0.0) sprite=btn_config_off", output);
		Assert.Equal(2, Regex.Matches(output, @"\[scene\] Help").Count);

		Assert.DoesNotContain("[sound] play", HostRun.Run(save, "send " + Header + " OnClickBtnHelp", "wait 1"));
	}
}
