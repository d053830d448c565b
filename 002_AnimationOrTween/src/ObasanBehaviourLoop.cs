using UnityEngine;
using System.Collections;

/// <summary>
/// ObasanBehaviour's shake and exit.
/// </summary>
public partial class ObasanBehaviour : MonoBehaviour
{
	IEnumerator ShakeLoop()
	{
		yield break;
	}

	IEnumerator ExitLoop()
	{
		yield break;
	}
}
