// The tutorial's objects (persistent, under CommonPermanent).
using UnityEngine;

public static partial class Scenes
{
	static void BuildTutorial(Transform parent)
	{
		GameObject tutorial = Obj("Tutorial", parent);
		TutorialManager manager = tutorial.AddComponent<TutorialManager>();
		manager.timeSwingArrow = 0.5f;
		manager.waitSwingArrow = 0.5f;
		manager.moveSwingArrow = 30f;
		manager.accelSwingArrow = 2f;
		Transform panel = Obj("Panel", tutorial.transform).transform;
		Transform message = Sprite("Message", Obj("Anchor", panel).AddComponent<UIAnchor>().transform, "tutorial_window").transform;
		Label("Label", message, "", 40, 0);
		Sprite("TextIcon", message, "tutorial_text_icon", 260, -60);
		Button("ButtonMessage", message, "tutorial_btn_message", 0, 0).GetComponent<BoxCollider>().size = new Vector3(600, 200, 1);
		Obj("Shaku", message, -230, 20).AddComponent<MovieClipBehaviour>().swf = MovieClipBehaviourUtil.SwfPathShaku;
		Obj("ButtonTutorial", panel).AddComponent<BoxCollider>().size = new Vector3(640, 960, 1);
		Transform arrowBase = Obj("ArrowBase", panel).transform;
		foreach (string name in new[] { "Arrow1", "Arrow2", "Arrow3", "Finger1", "Finger2" })
			Sprite(name, arrowBase, "tutorial_" + name.ToLower());
	}
}
