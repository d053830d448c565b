// The tutorial's objects (persistent, under CommonPermanent).
using UnityEngine;

public static partial class Scenes
{
	static void BuildTutorial(Transform parent)
	{
		GameObject tutorial = Obj("Tutorial", parent);
		tutorial.AddComponent<TutorialManager>();
	}
}
