// The shared dialog's objects (persistent, under CommonPermanent); the window is shown by OpenDialog.
using UnityEngine;

public static partial class Scenes
{
	static void BuildDialog(Transform parent)
	{
		GameObject dialog = Obj("Dialog", parent);
		dialog.AddComponent<DialogManager>();
		Transform window = Obj("DialogWindow", dialog.transform).transform;
		Label("LabelDialog", window, "", 0, 100);
		Transform info = Obj("InfoFood", window).transform;
		foreach (string name in new[] { "LabelIntervalCaption", "LabelDuration", "LabelCost" }) Label(name, info);
		Sprite("ImageCoin", info, "image_coin");
		Sprite("ImageSmile", info, "image_smile");
		Sprite("ImageCanMessage", window, "ebi", 0, 200);
		Button("BtnDialogOK", window, "btn_ok", 0, -150);
		Button("BtnDialogYes", window, "btn_yes", -100, -150);
		Button("BtnDialogNo", window, "btn_no", 100, -150);
		window.gameObject.SetActive(false);
	}
}
