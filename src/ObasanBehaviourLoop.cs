using UnityEngine;
using System.Collections;

/// <summary>
/// ObasanBehaviour's shake and exit.
/// </summary>
public partial class ObasanBehaviour : MonoBehaviour
{
	// 捕まると震える
	IEnumerator ShakeLoop()
	{
		// Records the resting x so the shake swings around it and ends exactly there.
		defLocalX = transform.localPosition.x;
		for (float time = 0f; time < timeShake; time += waitShake)
		{
			// A sine offset of at most shakeXRate either side. y and z are left as they are.
			transform.localPosition = new Vector3(defLocalX + Mathf.Sin(time * shakeFrequencyRate) * shakeXRate, transform.localPosition.y, transform.localPosition.z);
			yield return new WaitForSeconds(waitShake);
		}
		transform.localPosition = new Vector3(defLocalX, transform.localPosition.y, transform.localPosition.z);
		OnCatch();
	}

	// 回りながら飛んでいく
	IEnumerator ExitLoop()
	{
		yield return new WaitForSeconds(waitExit);
		transform.localPosition += new Vector3(0f, exitObasanAddY, 0f);
		// Counts real frame time, so the spin and drift last about timeExit seconds at any frame
		// rate.
		for (float time = 0f; time < timeExit; time += Time.deltaTime)
		{
			transform.localEulerAngles += new Vector3(0f, 0f, exitRotationRate * Time.deltaTime);
			transform.localPosition += new Vector3(exitMoveX, exitMoveY, 0f) * Time.deltaTime;
			yield return null;
		}
		roomScene.DeleteRoomObasan(roomOjisanID);
	}
}
