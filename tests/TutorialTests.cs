// Tutorial: a new game guided from the title through the room list into the room; the steps'
// scenes and the end, through the host.
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class TutorialTests
{
	const string Message = "send CommonPermanent/Tutorial OnClickButtonMessage";
	const string ShowLabel = "show CommonPermanent/Tutorial/Panel/Anchor/Message/Label";
	const string Hidden = "> show CommonPermanent/Tutorial\nTutorial\n(?! )";

	static string Label(int step)
	{
		string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Tutorial", "messages.txt"));
		return "Label (40.0, 0.0, 0.0) label=\"" + lines[step] + "\"";
	}

	static string SaveAt(int step)
	{
		string save = HostRun.NewSave();
		HostRun.UseSave(save);
		DataManager.Instance.tutorialStep = step;
		DataManager.Instance.lastOmikujiDate = DateTime.Now;
		DataManager.Instance.SaveData();
		return save;
	}

	static int SavedStep(string save)
	{
		HostRun.UseSave(save);
		return DataManager.Instance.tutorialStep;
	}

	[Fact]
	public void NewGameIsGuidedIntoTheRoomByItsStepsAndResumesAfterRestart()
	{
		string save = HostRun.NewSave();
		string output = HostRun.Run(save, "key A", "wait 6", "send Omikuji OnClickBtnNext", "send Omikuji OnClickBtnNext", "wait 2", "show CommonPermanent", "show FusumaList/ScrollPage/Grid/Page0",
			Message, "wait 0.1", Message, "wait 0.1", Message, "wait 0.1",
			Message, "send CommonPermanent/Header OnClickBtnStage", "wait 2",  // out of turn: the list comes back at the same step
			"show CommonPermanent/Tutorial", "show FusumaList/ScrollPage/Grid/Page0",
			"send FusumaList OnClickFusuma1", "wait 4", ShowLabel, Message, "wait 0.1",
			"send Room OpenPanelFood", "wait 0.5", "send Room OnClickBtnFoodFreeM", "wait 0.1", "show CommonPermanent/Dialog/DialogWindow",
			"send CommonPermanent/Dialog OnClickBtnDialogYes", "wait 0.1", Message, "wait 0.1", Message, "wait 0.1",
			"drag Room/UI/PanelFusumaRight/FusumaRight 80 0", "wait 25", "tapobj Room/OjisanRoot/Ojisan1", "wait 4", ShowLabel).Replace("\r", "");
		string[] parts = output.Split("> send CommonPermanent/Header OnClickBtnStage");
		Assert.Contains(Label(1), parts[0]);
		Assert.Contains("BtnBook (180.0, 0.0, 0.0) sprite=btn_book (BoxCollider off)", parts[0]);
		Assert.Contains("Fusuma1 (-210.0, 0.0, 0.0) sprite=fusuma1 (BoxCollider off)", parts[0]);
		Assert.Contains(Label(4), parts[1]);
		Assert.Contains("Finger1 (-210.0, ", parts[1]);
		Assert.Contains("Fusuma1 (-210.0, 0.0, 0.0) sprite=fusuma1 (TweenScale off)", parts[1]);
		Assert.Contains("Fusuma3 (210.0, 0.0, 0.0) sprite=fusuma3 (BoxCollider off)", parts[1]);
		Assert.Contains("[scene] Room", parts[1]);
		Assert.Contains(Label(5), parts[1]);
		Assert.Contains("BtnDialogYes (-100.0, -150.0, 0.0) sprite=btn_yes\n  BtnDialogNo (100.0, -150.0, 0.0) sprite=btn_no (BoxCollider off)", parts[1]);
		Assert.Contains("[sound] play GetPoint", parts[1]);
		Assert.Contains(Label(14), parts[1]);
		Assert.Equal((int)TutorialManager.Tutorial.CatchRoom4, SavedStep(save));

		// 再起動: 部屋のステップは部屋に入ると出る
		output = HostRun.Run(save, "key A", "wait 2", "show CommonPermanent/Tutorial", "send FusumaList OnClickFusuma1", "wait 4", ShowLabel).Replace("\r", "");
		Assert.Matches(Hidden, output);
		Assert.Contains(Label(14), output);
	}

	[Fact]
	public void StepsShowOnlyInTheirSceneAndTheLastOneEndsTheTutorialForGood()
	{
		string output = HostRun.Run(SaveAt((int)TutorialManager.Tutorial.Book1Start), "key A", "wait 2",
			"show CommonPermanent/Tutorial", "send CommonPermanent/Header OnClickBtnBook", "wait 2", ShowLabel).Replace("\r", "");
		Assert.Matches(Hidden, output);
		Assert.Contains(Label(17), output);

		string save = SaveAt((int)TutorialManager.Tutorial.TutorialLastRoom1);
		output = HostRun.Run(save, "key A", "wait 2", "send FusumaList OnClickFusuma1", "wait 3", ShowLabel, Message, "wait 0.1",
			"show CommonPermanent/Tutorial", "send CommonPermanent/Header OnClickBtnStage", "wait 2", "send FusumaList OnClickFusuma1", "wait 3",
			"show CommonPermanent/Tutorial").Replace("\r", "");
		Assert.Contains(Label(27), output);
		Assert.Single(Regex.Matches(output, "TrackPageView /event/tutorial_end"));
		Assert.Equal(2, Regex.Matches(output, Hidden).Count);
		Assert.Equal((int)TutorialManager.Tutorial.TutorialLastRoom1 + 1, SavedStep(save));
	}

	[Fact]
	public void ARestartAtAFoodStepGoesOnFromTheStepThatOpensThePanel()
	{
		string save = SaveAt((int)TutorialManager.Tutorial.SelectFoodRoom3);
		string output = HostRun.Run(save, "key A", "wait 2", "send FusumaList OnClickFusuma1", "wait 4", ShowLabel, "show Room/UI/BtnFood",
			"send Room OpenPanelFood", "wait 0.5", ShowLabel, "send Room OnClickBtnFoodFreeM", "send CommonPermanent/Dialog OnClickBtnDialogYes", "wait 0.1").Replace("\r", "");
		Assert.Contains(Label(6) + "\n> show Room/UI/BtnFood\nBtnFood (220.0, -380.0, 0.0) sprite=btn_food_off\n", output);
		Assert.Contains(Label(8), output);
		Assert.Equal((int)TutorialManager.Tutorial.SelectFoodRoom5, SavedStep(save));
	}
}
