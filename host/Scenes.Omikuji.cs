// The fortune scene's objects.
using UnityEngine;

public static partial class Scenes
{
	static void BuildOmikuji()
	{
		GameObject root = Root("Omikuji");
		OmikujiScene scene = root.AddComponent<OmikujiScene>();
		root.AddComponent<OmikujiSceneGUI>();
		Transform panel = scene.panelOmikuji = Obj("PanelOmikuji", root.transform).transform;
		scene.boxBtnNext = Obj("BtnNext", root.transform, 0, 0, 1).AddComponent<BoxCollider>();
		scene.boxBtnNext.size = new Vector3(640, 960, 1);
		scene.boxBtnNext.enabled = false;
		scene.particleKusudamaPoly = Obj("Kusudama", panel, 0, 200).AddComponent<ParticleSystem>();
		scene.ojisanWindow = Sprite("OjisanWindow", panel, "omikuji_window", 0, 100).transform;
		scene.imageOjisan = Sprite("ImageOjisan", scene.ojisanWindow, "");
		scene.imageOjisanZoomRate = 1.5f;
		scene.imageSmile = Sprite("ImageSmile", panel, "omikuji_smile", -150, -150);
		scene.imageHappyPoint = Sprite("ImageHappyPoint", panel, "icon_happy_point", 50, -250);
		scene.labelOmikujiResult = Label("LabelOmikujiResult", panel, "", 0, 320);
		scene.labelOjisanName = Label("LabelOjisanName", panel, "", 50, -150);
		scene.labelHappyPoint = Label("LabelPoint", panel, "", 150, -250);
		scene.imageWindowTouch = Sprite("ImageWindowTouch", panel, "touch_arrow", 0, -400);
		foreach (UIWidget w in new UIWidget[] { scene.imageOjisan, scene.imageSmile, scene.imageHappyPoint, scene.labelOmikujiResult, scene.labelOjisanName, scene.labelHappyPoint, scene.imageWindowTouch })
			w.gameObject.SetActive(false);
		scene.timeWaitStart = 0.5f;
		scene.timeWaitFadeOjisan = 1.5f;
		scene.timeFadeOjisan = 0.5f;
		scene.timeResultPoint = 1f;
		scene.timeLookTouch = 1f;
		scene.timeFadeTouch = 0.3f;
		scene.waitFade = 0.2f;
	}
}
