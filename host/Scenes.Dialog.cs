// The shared dialog's objects (persistent, under CommonPermanent).
using UnityEngine;

public static partial class Scenes
{
	static void BuildDialog(Transform parent)
	{
		GameObject dialog = Obj("Dialog", parent);
		dialog.AddComponent<DialogManager>();
	}
}
