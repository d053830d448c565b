using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The room's shared parts: the food on the floor and the looks (wears) of the ojisan.
/// </summary>
public class RoomCommon : MonoBehaviour
{
	public RoomFood food;
	public List<OjisanWear> ojisans;
}

/// <summary>
/// The food on the room floor and the sprites of the food button.
/// </summary>
public class RoomFood : MonoBehaviour
{
	public Transform buttonImage;
	public string btnFoodOff;
	public string btnFoodOn;
}

/// <summary>
/// One look of an ojisan: its body sprite and the root of its effect children (OjisanEffect order).
/// </summary>
public class OjisanWear : MonoBehaviour
{
	public Transform effectRoot;
	public string body1;
}

/// <summary>
/// Shared hiding state of the room's figures.
/// </summary>
public class RoomHidden
{
	public bool isCatchedOther;
	public bool isCatched;
}

/// <summary>
/// One figure slot of the room (index roomOjisanID - 1).
/// </summary>
public class RoomOjisan
{
	public bool appear;
}
