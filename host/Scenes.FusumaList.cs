// The room list: three pages of three doors on a draggable panel, the page buttons, and the
// progress gauge and unlock movie that each door gets a copy of.
using UnityEngine;

public static partial class Scenes
{
	static void BuildFusumaList()
	{
		GameObject root = Root("FusumaList");
		FusumaListScene scene = root.AddComponent<FusumaListScene>();
		FusumaListSceneGUI gui = root.AddComponent<FusumaListSceneGUI>();
		GameObject scrollPage = Obj("ScrollPage", root.transform);
		scrollPage.AddComponent<UIPanel>();
		scrollPage.AddComponent<UIDraggablePanel>();
		gui.scrollPage = scrollPage.transform;
		UIGrid grid = Obj("Grid", scrollPage.transform).AddComponent<UIGrid>();
		grid.cellWidth = gui.gridCellWidth = 640;
		scene.grid = gui.grid = grid.transform;
		var pages = new Transform[AppConst.MaxFusumaListPageNum];
		for (int p = 0; p < pages.Length; p++)
		{
			pages[p] = Obj("Page" + p, grid.transform).transform;
			for (int i = 1; i <= 3; i++)
			{
				GameObject door = Button("Fusuma" + (p * 3 + i), pages[p], "fusuma" + (p * 3 + i), (i - 2) * 210, 0);
				door.AddComponent<TweenScale>().duration = 0.5f;
				door.AddComponent<TweenPosition>().duration = 0.5f;
				door.GetComponent<TweenScale>().enabled = door.GetComponent<TweenPosition>().enabled = false;
			}
		}
		pages[2].gameObject.AddComponent<NGUIChildDisable>();
		gui.page0 = pages[0]; gui.page1 = pages[1]; gui.page2 = pages[2];
		gui.fusumaListPageNum = AppConst.MaxFusumaListPageNum;
		gui.btnPreviousPage = Button("BtnPreviousPage", root.transform, "btn_previous_page", -280, -300).transform;
		gui.btnNextPage = Button("BtnNextPage", root.transform, "btn_next_page", 280, -300).transform;
		gui.progressFood = Sprite("ProgressFood", root.transform, "progress_food").transform;
		gui.progressFood.gameObject.SetActive(false);
		gui.progressFoodPosiY = -130;
		gui.tMcbUnlock = Obj("McbUnlock", root.transform).transform;
		gui.tMcbUnlock.gameObject.AddComponent<MovieClipBehaviour>();
		gui.tMcbUnlock.gameObject.SetActive(false);
		gui.scrollSpringStrength = 8;
		gui.scrollSpringNonAnimation = 1000;
		gui.waitCheckXScrollPage = 0.3f;
		gui.magnitudeCheckXScrollPage = 100;
		gui.allowedCenterPageX = 5;
	}
}
