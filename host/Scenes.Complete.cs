// The clear scene's objects: the room clear (big hand, the rooms' figures) and the ending.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	static void BuildComplete()
	{
		GameObject root = Root("Complete");
		CompleteScene scene = root.AddComponent<CompleteScene>();
		CompleteSceneGUI gui = root.AddComponent<CompleteSceneGUI>();
		gui.completeScene = scene;
		scene.completeSceneGUI = gui;
		scene.completeBG = Sprite("CompleteBG", root.transform, "complete_bg");

		scene.completeRoom = Obj("CompleteRoom", root.transform).transform;
		scene.roomOjisans = Obj("RoomOjisans", scene.completeRoom, 0, 350).transform;
		scene.roomOjisans.gameObject.SetActive(false);
		scene.imageRoomOjisans = new List<UISprite>();
		scene.ojisanByRoomID = new List<int>();
		for (int id = 1; id <= AppConst.MaxRoom * CompleteScene.MaxRoomOjisan; id++)
			scene.imageRoomOjisans.Add(Sprite("Ojisan" + id.ToString("00"), scene.roomOjisans, "ojisan" + id.ToString("00")));
		for (int room = 0; room < AppConst.MaxRoom; room++) scene.ojisanByRoomID.Add(CompleteScene.MaxRoomOjisan);
		scene.imageBigHand = Sprite("BtnBigHand", scene.completeRoom, "big_hand");
		scene.btnBigHand = scene.imageBigHand.transform;
		scene.boxBtnBigHand = scene.btnBigHand.gameObject.AddComponent<BoxCollider>();
		scene.boxBtnBigHand.size = new Vector3(CompleteScene.StartSizeXBigHand, CompleteScene.StartSizeYBigHand, 1);
		scene.boxBtnBigHand.enabled = false;
		scene.imageCompleteOjisan = Sprite("ImageCompleteOjisan", scene.completeRoom, "");
		scene.imageTouch = Sprite("ImageTouch", scene.completeRoom, "touch_arrow", 150, -250);

		scene.ending = Obj("Ending", root.transform).transform;
		scene.imageOjisanTemp = Sprite("ImageOjisanTemp", scene.ending, "ojisan_land");
		scene.btnEndingTouch = Obj("BtnEndingTouch", scene.ending, 0, 0, 1).transform;
		scene.boxBtnEndingTouch = scene.btnEndingTouch.gameObject.AddComponent<BoxCollider>();
		scene.boxBtnEndingTouch.size = new Vector3(640, 960, 1);
		scene.boxBtnEndingTouch.enabled = false;
		scene.imageEndingTouch = Sprite("ImageEndingTouch", scene.ending, "touch_arrow", 0, -400);
		foreach (UISprite s in new[] { scene.imageCompleteOjisan, scene.imageTouch, scene.imageOjisanTemp, scene.imageEndingTouch })
			s.gameObject.SetActive(false);

		scene.timeWaitStartScale = 0.5f;
		scene.timeBigHandScale = scene.waitBigHandScale = 1f;
		scene.timeLookTouch = 1f;
		scene.timeFadeTouch = 0.3f;
		scene.waitFadeTouch = 0.2f;
		scene.timeWaitStartEnding = 0.5f;
		scene.timeMoveEndingOjisan = 2f;
		scene.waitMoveEndingOjisan = 0.5f;
		scene.shakeXEndingOjisan = 40f;
		scene.shakeXRateEndingOjisan = 0.5f;
		scene.timeWaitOpenOjisan = 0.5f;
		scene.timeWaitFlyOjisan = 1f;
		scene.timeNextFlyOjisan = 0.5f;
		scene.timeFlyOjisan = 1.5f;
		scene.waitFlyOjisan = 0.2f;
		scene.leftXFlyOjisan = -400f;
		scene.rightXFlyOjisan = 400f;
		scene.yFlyOjisan = -300f;
		scene.timeWaitLastFlyOjisan = 1.7f;
	}
}
