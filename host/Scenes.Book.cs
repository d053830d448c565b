// The book: six entries, the page buttons and the ojisan's detail with its share buttons.
using UnityEngine;

public static partial class Scenes
{
	static void BuildBook()
	{
		GameObject book = Root("Book");
		BookScene scene = book.AddComponent<BookScene>();
		BookSceneGUI gui = book.AddComponent<BookSceneGUI>();
		book.AddComponent<DebugBookScene>().bookScene = scene;
		gui.bookScene = scene;
		scene.labelPage = Label("LabelPage", book.transform, "", 0, 330);
		scene.imageOjisans = new UISprite[BookScene.PageOjisanNum];
		scene.labelOjisanNames = new UILabel[BookScene.PageOjisanNum];
		for (int i = 0; i < BookScene.PageOjisanNum; i++)
		{
			GameObject entry = Button("Ojisan" + (i + 1), book.transform, BookScene.SpriteNameLock, -150 + i % 2 * 300, 200 - i / 2 * 220);
			scene.imageOjisans[i] = entry.GetComponent<UISprite>();
			scene.labelOjisanNames[i] = Label("LabelName", entry.transform, "", 0, -80);
		}
		for (int i = 0; i < AppConst.MaxPageButtonNum; i++)
		{
			SelectPage page = Button("BtnPage" + (i + 1), book.transform, "btn_page", -250 + i * 100, -400).AddComponent<SelectPage>();
			page.Initialize(i);
			page.bookSceneGUI = gui;
		}
		GameObject detail = Obj("Detail", book.transform, 0, 0, -10);
		gui.detail = detail.transform;
		gui.imageDetailOjisan = Sprite("ImageOjisan", detail.transform, "", 0, 100);
		gui.labelDetailName = Label("LabelName", detail.transform, "", 0, -50);
		Button("BtnClose", detail.transform, "btn_close", 220, 300);
		Button("BtnTwitter", detail.transform, "btn_twitter", -150, -250);
		Button("BtnFacebook", detail.transform, "btn_facebook", 0, -250);
		Button("BtnMixi", detail.transform, "btn_mixi", 150, -250);
		detail.SetActive(false);
	}
}
