using UnityEngine;

/// <summary>
/// Marks a room item as one that a figure can hide behind.
/// </summary>
public class HiddenItemBehaviour : MonoBehaviour
{
	public bool isHiddenItem;							// おじさんが隠れられるアイテムかどうか

	void Awake()
	{
	}

	void Start ()
	{
	}
	
	void Update ()
	{
	}

	/// <summary>
	/// The z placement comes from RoomScene.SetHiddenItemZ / SetNotHiddenItemZ.
	/// </summary>
	public void SetIsHiddenItem(bool isHidden)
	{
	}
}
