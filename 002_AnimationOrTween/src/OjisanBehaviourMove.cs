using UnityEngine;
using System.Collections;

/// <summary>
/// OjisanBehaviour's movement, action loop, light and exit.
/// </summary>
public partial class OjisanBehaviour : MonoBehaviour
{
	public const string CoroutineExit 	= "ExitLoop";
	public const string CoroutineObasan = "ObasanLoop";

	public Vector3 targetPosi;
	public float wait;
	public bool isMoveHorizontal;
	public Vector3 poisiMax;
	public Vector3 poisiMin;
	public float moveSpeedMax;
	public int wearSpriteIndex = 1;

	public void SetNextPosi(bool isMove = true)
	{
	}

	/// <summary>
	/// A random distance between the two values; isRandomSign may flip its sign.
	/// </summary>
	public float Distance(float max, float min, bool isRandomSign = false)
	{
		return 0f;
	}

	public void UpdateButtonEnabled()
	{
	}

	IEnumerator CoroutineLight()
	{
		yield break;
	}

	IEnumerator OjisanActionLoop(bool isStart = true)
	{
		yield break;
	}

	IEnumerator CaughtNoticeOtherLoop()
	{
		yield break;
	}

	IEnumerator ShakeLoop()
	{
		yield break;
	}

	IEnumerator ExitLoop()
	{
		yield break;
	}

	IEnumerator ObasanLoop()
	{
		yield break;
	}
}
