// The header's objects (persistent, under CommonPermanent).
using UnityEngine;

public static partial class Scenes
{
	static void BuildHeader(Transform parent)
	{
		GameObject header = Obj("Header", parent, 0, 430);
		InstallationHeader installation = header.AddComponent<InstallationHeader>();
		header.AddComponent<GUIHeaderManager>();
		header.AddComponent<NGUIChildDisable>();
		installation.header = header.transform;
		installation.labelHappyPoint = Label("LabelHappyPoint", header.transform, "0", -200, 0);
		installation.labelCatchPoint = Label("LabelCatchPoint", header.transform, "0", -40, 0);
		installation.imageButtonHeaderStage = Button("BtnStage", header.transform, "btn_stage", 100, 0).GetComponent<UIImageButton>();
		installation.imageButtonHeaderBook = Button("BtnBook", header.transform, "btn_book", 180, 0).GetComponent<UIImageButton>();
		installation.imageButtonHeaderHelp = Button("BtnHelp", header.transform, "btn_help", 260, 0).GetComponent<UIImageButton>();
		Sprite("ImageNew", installation.imageButtonHeaderBook.transform, "image_new", 20, 20).gameObject.SetActive(false);
	}
}
