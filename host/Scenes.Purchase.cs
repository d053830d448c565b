// The purchase test panel (DebugPurchase), on the title: its button buys the paid food.
using UnityEngine;

public static partial class Scenes
{
	static void BuildDebugPurchase(Transform parent)
	{
		GameObject debug = Button("DebugPurchase", parent, "btn_food_pay", -200, 300);
		debug.AddComponent<TicketPurchase>();
		debug.AddComponent<DebugPurchase>().labelResult = Label("LabelResult", debug.transform, "", 0, -80);
	}
}
