// Room list: pages, unlocking and entering a room, through the host's FusumaList scene.
using System.Text.RegularExpressions;
using Xunit;

public class RoomListTests
{
	const string List = "send FusumaList ", Dialog = "send CommonPermanent/Dialog ";

	[Fact]
	public void PagesTurnAndStopAtEndsDoorsUnlockWithPointsAndAnUnlockedDoorEntersItsRoom()
	{
		string save = HostRun.NewSave();
		HostRun.UseSave(save);
		// 250 points: door 3 needs 300 (50 short), and door 2 costs 100, leaving 150.
		DataManager.Instance.Point = 250;
		DataManager.Instance.catchDataList[6].count = 1; // room 2's first kind
		DataManager.Instance.lastOmikujiDate = System.DateTime.Now;
		DataManager.Instance.SaveData();
		string[] shows = HostRun.Run(save, "key A", "wait 2",
			List + "OnClickFusuma3", "show CommonPermanent/Dialog", Dialog + "OnClickBtnDialogOK",
			List + "OnClickFusuma2", "show CommonPermanent/Dialog", Dialog + "OnClickBtnDialogYes", "show CommonPermanent/Header",
			List + "OnClickBtnNextPage", "wait 1", "drag FusumaList/ScrollPage -300 0", "wait 1.5", "show FusumaList",
			"drag FusumaList/ScrollPage -300 0", "wait 1.5", "show FusumaList/ScrollPage",
			List + "OnClickBtnPreviousPage", List + "OnClickBtnPreviousPage", "wait 1", List + "OnClickFusuma2", "wait 1").Split("> show");
		Assert.Contains("label=\"この襖を開けるには\\nハッピーポイントが300必要よ。\\nあと50ね！\"", shows[1]);
		Assert.Contains("BtnDialogOK", shows[1]);
		Assert.Contains("ハッピーポイントを100使って", shows[2]);
		Assert.Contains("BtnDialogNo", shows[2]);
		Assert.Contains("[movie] McbUnlock(Clone) unlock", shows[2]);
		Assert.Contains("/event/unlock_fusuma", shows[2]);
		Assert.Contains("LabelHappyPoint (-200.0, 0.0, 0.0) label=\"150\"", shows[3]);
		// Screen width is 640, so -1280 is two pages over: the button and the first drag reach the
		// last page.
		Assert.Contains("ScrollPage (-1280.0, 0.0, 0.0)", shows[4]);
		Assert.Contains("BtnPreviousPage", shows[4]);
		Assert.DoesNotContain("BtnNextPage", shows[4]);
		Assert.Contains("fill=0.17", shows[4]);
		// A second drag past the last page leaves it where it was.
		Assert.Contains("ScrollPage (-1280.0, 0.0, 0.0)", shows[5]);
		Assert.Contains("[sound] play SelectRoomBell", shows[5]);
		// Entering a room from the list does not track a door opening.
		Assert.DoesNotContain("/fusuma/open/open_fusuma", shows[5]);
		Assert.Contains("[scene] Room", shows[5]);

		HostRun.UseSave(save);
		Assert.True(DataManager.Instance.roomDataList[1].isUnlocked);
		Assert.False(DataManager.Instance.roomDataList[2].isUnlocked);
		Assert.Equal(150, DataManager.Instance.Point);
		Assert.Equal(RoomData.RoomID.ojisan02, DataManager.Instance.selectedRoomID);
	}

	[Fact]
	public void NoKeepsTheDoorLockedExactPointsSufficeAndThePremiumPageOpensWithRoomSix()
	{
		string save = HostRun.NewSave();
		HostRun.UseSave(save);
		// Exactly enough for rooms 6 and 7, so the end balance must be 0.
		DataManager.Instance.Point = RoomData.UnlockPoints[5] + RoomData.UnlockPoints[6];
		DataManager.Instance.lastOmikujiDate = System.DateTime.Now;
		DataManager.Instance.SaveData();
		string[] shows = HostRun.Run(save, "key A", "wait 2", List + "OnClickFusuma6", Dialog + "OnClickBtnDialogNo",
			"show FusumaList/ScrollPage/Grid/Page2", List + "OnClickFusuma6", Dialog + "OnClickBtnDialogYes",
			"show FusumaList/ScrollPage/Grid/Page2", List + "OnClickFusuma7", Dialog + "OnClickBtnDialogYes").Split("> show");
		// While room 6 is locked, three colliders on page 2 are off.
		Assert.Equal(3, Regex.Matches(shows[1], @"\(BoxCollider off\)").Count);
		Assert.DoesNotContain("BoxCollider off", shows[2]);
		// Only the unlock of room 6 opens the premium page; room 7 does not track it again.
		Assert.Single(Regex.Matches(string.Join("", shows), "/event/unlock_premium"));

		HostRun.UseSave(save);
		Assert.Equal(0, DataManager.Instance.Point);
		Assert.True(DataManager.Instance.roomDataList[6].isUnlocked);
	}
}
