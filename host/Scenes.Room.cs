// The room. Figures, items and the hidden templates are in world units (OjisanRoot at z 0.1,
// within the touch ray's laycastDistance); the NGUI UI is in pixels under UI (z 1, out of its reach).
using System;
using System.Collections.Generic;
using UnityEngine;
using Action = OjisanBehaviour.OjisanAction;
using Effect = OjisanBehaviour.OjisanEffect;

public static partial class Scenes
{
	static void BuildRoom()
	{
		GameObject room = Root("Room");
		RoomScene scene = room.AddComponent<RoomScene>();
		RoomSceneGUI gui = room.AddComponent<RoomSceneGUI>();
		OjisanGenerator generator = room.AddComponent<OjisanGenerator>();
		gui.roomScene = generator.roomScene = scene;
		scene.roomSceneGUI = gui;
		scene.ojisanGeneratorGUI = generator;
		scene.room = room.transform;
		scene.roomBG = Sprite("RoomBG", room.transform, "room_bg");
		scene.fusumaCheckOpenPercentage = 50f;
		scene.fusumaReClosePercentage = 30f;

		// 襖の内側のアイテム: RoomItem/GridLeft|GridRight/ItemN/Movie
		scene.roomItem = Obj("RoomItem", room.transform, 0, 0, 0.3f).transform;
		scene.gridFusumaLeft = Obj("GridLeft", scene.roomItem).transform;
		scene.gridFusumaRight = Obj("GridRight", scene.roomItem).transform;
		for (int i = 1; i <= RoomScene.MaxRoomItem; i++)
		{
			GameObject movie = Obj("Movie", Obj("Item" + i, i % 2 == 1 ? scene.gridFusumaLeft : scene.gridFusumaRight).transform);
			movie.AddComponent<MovieClipBehaviour>();
			movie.AddComponent<HiddenItemBehaviour>().roomScene = scene;
		}
		scene.ojisanRoot = Obj("OjisanRoot", room.transform, 0, 0, 0.1f).transform;
		scene.ojisans = Obj("Ojisans", room.transform).transform;
		scene.ojisanLight = Obj(RoomScene.MovieClipNameLight, room.transform).AddComponent<MovieClipBehaviour>().transform;
		Transform catchExit = Obj("CatchExit", room.transform, -2.5f, 4f).transform;

		// UI: 襖、ごはんボタン
		Transform ui = Obj("UI", room.transform, 0, 0, 1).transform;
		FusumaGUI[] fusumas = new FusumaGUI[2];
		for (int i = 0; i < 2; i++)
		{
			string side = i == 0 ? "Left" : "Right";
			UIPanel panel = Obj("PanelFusuma" + side, ui).AddComponent<UIPanel>();
			UISprite door = Sprite("Fusuma" + side, panel.transform, "fusuma");
			door.gameObject.AddComponent<BoxCollider>().size = new Vector3(320, 960, 1);
			fusumas[i] = door.gameObject.AddComponent<FusumaGUI>();
			fusumas[i].isFusumaRight = i == 1;
			fusumas[i].roomScene = scene;
			fusumas[i].fusumaOpenX = i == 0 ? -110 : 105;
			MovieClipBehaviour movie = door.gameObject.AddComponent<MovieClipBehaviour>();
			if (i == 0) { scene.fusumaLeft = door.transform; scene.fusumaLeftBG = door; gui.mcbFusumaLeft = movie; scene.panelFusumaLeft = panel; }
			else { scene.fusumaRight = door.transform; scene.fusumaRightBG = door; gui.mcbFusumaRight = movie; scene.panelFusumaRight = panel; }
		}
		foreach (FusumaGUI fusuma in fusumas)
		{
			fusuma.fusumaLeft = scene.fusumaLeft;
			fusuma.fusumaRight = scene.fusumaRight;
			fusuma.panelFusumaLeft = scene.panelFusumaLeft;
			fusuma.panelFusumaRight = scene.panelFusumaRight;
		}
		scene.fusumaGUI = fusumas[0];
		scene.boxFusumaLeft = scene.fusumaLeft.GetComponent<BoxCollider>();
		scene.boxFusumaRight = scene.fusumaRight.GetComponent<BoxCollider>();
		UISprite btnFood = Sprite("BtnFood", ui, "btn_food_off", 220, -380);
		BoxCollider foodBox = btnFood.gameObject.AddComponent<BoxCollider>();
		scene.btnFood = btnFood.transform;
		scene.btnFoodImage = Button("BtnFoodImage", scene.btnFood, "btn_food_image").transform;

		// 部屋の共通部品: ごはん、おじさんの見た目（effectRootの子はOjisanEffect順）
		GameObject common = Obj("RoomCommon", room.transform);
		scene.roomCommon = common.AddComponent<RoomCommon>();
		RoomFood food = scene.roomCommon.food = Obj("Food", common.transform).AddComponent<RoomFood>();
		food.btnFoodOff = "btn_food_off";
		food.btnFoodOn = "btn_food_on";
		food.buttonImage = Sprite("ButtonImage", food.transform, "food").transform;
		food.buttonImage.gameObject.SetActive(false);
		OjisanWear wear = Obj("Wear1", common.transform).AddComponent<OjisanWear>();
		wear.body1 = "ojisan_body";
		wear.effectRoot = Obj("EffectRoot", wear.transform).transform;
		foreach (string effect in Enum.GetNames(typeof(Effect)))
			Sprite(effect, wear.effectRoot, "effect_" + effect.ToLower()).gameObject.SetActive(false);
		scene.roomCommon.ojisans = new List<OjisanWear> { wear };
		BuildRoomFood(scene, gui, ui);

		// 複製元（非アクティブ）: 1つ目のコライダーは餌用（オフ）、2つ目が叩く当たり
		GameObject ojisan = Sprite("Ojisan", scene.ojisans, "ojisan_body").gameObject;
		ojisan.SetActive(false);
		ojisan.AddComponent<BoxCollider>().enabled = false;
		BoxCollider hitBox = ojisan.AddComponent<BoxCollider>();
		hitBox.size = new Vector3(0.8f, 1f, 1f);
		OjisanBehaviour behaviour = ojisan.AddComponent<OjisanBehaviour>();
		behaviour.roomScene = scene;
		behaviour.ojisanRoot = ojisan.transform;
		behaviour.btnFood = scene.btnFood;
		behaviour.btnFoodImage = scene.btnFoodImage;
		behaviour.foodBoxCollider = foodBox;
		behaviour.ojisanBoxCollider = hitBox;
		behaviour.catchExit = catchExit;
		behaviour.waitExit = 0.3f;
		behaviour.shakeFrequencyRate = 40f;
		behaviour.addXRate = 0.1f;
		behaviour.exitLerpRate = 0.2f;
		behaviour.actions = new List<Action> { Action.Wait, Action.Walk, Action.Walk, Action.Run, Action.Hidden, Action.HiddenMore };
		behaviour.effectsCaught = new List<Effect> { Effect.Shock, Effect.Sweat };
		behaviour.effectsRun = new List<Effect> { Effect.Sweat, Effect.Angry };
		scene.ojisan = ojisan.transform;

		GameObject obasan = Sprite("Obasan", scene.ojisans, "obasan").gameObject;
		obasan.SetActive(false);
		obasan.AddComponent<BoxCollider>().size = new Vector3(0.8f, 1.2f, 1f);
		ObasanBehaviour obasanBehaviour = obasan.AddComponent<ObasanBehaviour>();
		obasanBehaviour.roomScene = scene;
		obasanBehaviour.waitShake = 0.05f;
		obasanBehaviour.timeShake = 0.5f;
		obasanBehaviour.shakeXRate = 0.1f;
		obasanBehaviour.shakeFrequencyRate = 40f;
		obasanBehaviour.waitExit = 0.2f;
		obasanBehaviour.timeExit = 1f;
		obasanBehaviour.exitRotationRate = 360f;
		obasanBehaviour.exitMoveX = 4f;
		obasanBehaviour.exitMoveY = 3f;
		obasanBehaviour.exitObasanAddY = 0.3f;
		scene.obasan = obasan.transform;
	}
}
