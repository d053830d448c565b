// The room's food panel and the store purchase; the purchase test panel (DebugPurchase) is on the title.
using UnityEngine;

public static partial class Scenes
{
	static void BuildDebugPurchase(Transform parent)
	{
		GameObject debug = Button("DebugPurchase", parent, "btn_food_pay", -200, 300);
		debug.AddComponent<TicketPurchase>();
		debug.AddComponent<DebugPurchase>().labelResult = Label("LabelResult", debug.transform, "", 0, -80);
	}

	/// <summary>The food's time bar and the food panel (opened by the food button), in the room's UI.</summary>
	static void BuildRoomFood(RoomScene scene, RoomSceneGUI gui, Transform ui)
	{
		gui.ticketPurchase = scene.gameObject.AddComponent<TicketPurchase>();
		scene.roomCommon.food.buttonImage.localPosition = new Vector3(OjisanBehaviour.PosiXFood, OjisanBehaviour.PosiYFood);
		scene.progressFood = Obj("ProgressFood", ui, 220, -440).AddComponent<UISlider>();
		gui.panelFood = Obj("PanelFood", ui, 0, 0, -0.5f).transform;
		gui.panelFood.gameObject.AddComponent<UIPanel>();
		gui.panelFood.gameObject.AddComponent<AlphaTween>().duration = 0.3f;
		UISprite window = Sprite("FoodWindow", gui.panelFood, "food_window", 0, -200);
		window.gameObject.AddComponent<FilledFillAmountTween>().duration = 0.3f;
		gui.foodWindow = gui.disableAll = window.transform;
		window.gameObject.AddComponent<NGUIChildDisable>();
		string[] buttons = { "BtnFoodFreeS", "BtnFoodFreeM", "BtnFoodFreeL", "BtnFoodPay", "BtnFusumaClose" };
		for (int i = 0; i < buttons.Length; i++) Button(buttons[i], window.transform, buttons[i].ToLower(), -240 + i * 120, 0);
		gui.panelFood.gameObject.SetActive(false);
	}
}
