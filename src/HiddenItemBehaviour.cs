/*
 * Tracks whether this room item hides a figure. RoomScene.CheckHidden decides that, and only on a
 * change does this call RoomScene to set the item clip's hidden or normal Z.
 */
using UnityEngine;

public class HiddenItemBehaviour : MonoBehaviour
{
	public bool isHiddenItem;							// おじさんが隠れられるアイテムかどうか
	public RoomScene roomScene;

	void Awake()
	{
	}

	void Start ()
	{
	}
	
	void Update ()
	{
	}

	public void SetIsHiddenItem(bool isHidden)
	{
		// 変わった時だけZを入れ替える
		if (isHiddenItem == isHidden)
			return;

		isHiddenItem = isHidden;
		if (isHidden)
			roomScene.SetHiddenItemZ(GetComponent<MovieClipBehaviour>());
		else
			roomScene.SetNotHiddenItemZ(GetComponent<MovieClipBehaviour>());
	}
}
