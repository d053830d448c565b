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

	// 動ける範囲の中から次の目標を選ぶ。isMoveがfalseならその場
	public void SetNextPosi(bool isMove = true)
	{
		// Float Range includes both ends. z keeps the current depth, and isMove false makes the
		// current spot the target.
		targetPosi = isMove ?
			new Vector3(Random.Range(poisiMin.x, poisiMax.x), Random.Range(poisiMin.y, poisiMax.y), transform.localPosition.z) :
			transform.localPosition;
	}

	/// <summary>
	/// A random distance between the two values; isRandomSign may flip its sign.
	/// </summary>
	public float Distance(float max, float min, bool isRandomSign = false)
	{
		float distance = Random.Range(min, max);
		// Distance(1, 0, true) gives a value in [0, 1], negated half the time.
		return (isRandomSign && Random.Range(0, 2) == 0) ? -distance : distance;
	}

	// 姿が見えている時だけ叩ける
	public void UpdateButtonEnabled()
	{
		// The tap box follows the root sprite's visibility.
		ojisanBoxCollider.enabled = ojisanRoot.GetComponent<UISprite>().enabled;
	}

	// 光りながら現れる（MaxLight回点滅）
	IEnumerator CoroutineLight()
	{
		isLight = true;
		UISprite sprite = GetComponent<UISprite>();
		for (int i = 0; i < MaxLight; i++)
		{
			// Alternates alpha 0.5 and 1 every 0.1 s, ending fully opaque.
			sprite.alpha = 0.5f;
			yield return new WaitForSeconds(0.1f);
			sprite.alpha = 1f;
			yield return new WaitForSeconds(0.1f);
		}
		isLight = false;
	}

	IEnumerator OjisanActionLoop(bool isStart = true)
	{
		if (!isStart)
		{
			// 出現：煙の間は隠れている
			ojisanAction = OjisanAction.Born;
			// Hidden for WaitOjisanCatchTween (1 s), then shown and made tappable.
			yield return new WaitForSeconds(WaitOjisanCatchTween);
			ojisanRoot.GetComponent<UISprite>().enabled = true;
			UpdateButtonEnabled();
		}

		while (!isCaught)
		{
			// 待ってから、targetPosiへ動く（CooldownWalkまで）。捕獲の演出中は止まる
			wait = 0f;
			// Set before SetTargetPosiNext, which doubles it again for Hungry.
			moveSpeedMax = (ojisanAction == OjisanAction.Run) ? moveSpeed * MoveSpeedRateRun : moveSpeed;
			SetTargetPosiNext();
			yield return new WaitForSeconds(wait);
			// Each move lasts at most CooldownWalk (3 s). Reaching the goal ends it early.
			for (float time = 0f; time < CooldownWalk; time += Time.deltaTime)
			{
				Vector3 posi = transform.localPosition;
				Vector3 goal = new Vector3(Mathf.Clamp(targetPosi.x, poisiMin.x, poisiMax.x),
				                           isMoveHorizontal ? posi.y : Mathf.Clamp(targetPosi.y, poisiMin.y, poisiMax.y), posi.z);
				// Exact equality works because MoveTowards returns the goal itself once the step
				// reaches it.
				if (goal == posi)
					break;
				// Outside State.Start the ojisan holds still, but the move timer keeps running.
				if (AppManager.Instance.state == AppManager.State.Start)
					transform.localPosition = Vector3.MoveTowards(posi, goal, moveSpeedMax * Time.deltaTime);
				yield return null;
			}
			// isCaught is checked only between moves.
			SetNextAction();
		}
	}

	// 仲間が捕まったら、しばらく逃げ回る
	IEnumerator CaughtNoticeOtherLoop()
	{
		// Set before the first yield, so Update's condition fails from the next check on and no
		// other instance starts this loop meanwhile.
		roomScene.hidden.isCatched = true;
		ChangeEffectByCase(effectsRun);
		yield return new WaitForSeconds(CooldownCaught);
		roomScene.hidden.isCatchedOther = false;
		roomScene.hidden.isCatched = false;
	}

	// 浄化：その場で震える
	IEnumerator ShakeLoop()
	{
		AppManager.Instance.state = AppManager.State.CaughtPurify;
		Vector3 posi = transform.localPosition;
		for (float time = 0f; time < WaitOjisanCatchTween; time += Time.deltaTime)
		{
			transform.localPosition = posi + new Vector3(Mathf.Sin(time * shakeFrequencyRate) * addXRate, 0f, 0f);
			yield return null;
		}
		OnCatch();
	}

	// 退場：catchExitへ吸い込まれる
	IEnumerator ExitLoop()
	{
		AppManager.Instance.state = AppManager.State.CaughtExitFirst;
		yield return new WaitForSeconds(waitExit);
		AppManager.Instance.state = AppManager.State.CaughtExitSecond;
		// The lerp factor grows by 0.1 each frame, so the pull accelerates. The loop ends within
		// 0.1 world units of catchExit.
		for (float rate = exitLerpRate; Vector3.Distance(transform.position, catchExit.position) > 0.1f; rate += WaitOjisanCatchTweenAddSpeed)
		{
			transform.position = Vector3.Lerp(transform.position, catchExit.position, rate);
			yield return null;
		}
		// State is back to Start before the room check and the deletion.
		AppManager.Instance.state = AppManager.State.Start;
		roomScene.CompleteRoomCheck();
		roomScene.DeleteRoomOjisan(roomOjisanID);
	}

	// おばさんに捕まって隠れ、OffObasanで姿が戻ったら逃げる
	IEnumerator ObasanLoop()
	{
		isObasan = true;
		// Stops the loop started by name. The loop is restarted below, without the Born intro,
		// once the root sprite is visible again.
		StopCoroutine(CoroutineOjisanActionLoop);
		ojisanRoot.GetComponent<UISprite>().enabled = false;
		ojisanBoxCollider.enabled = false;
		while (!ojisanRoot.GetComponent<UISprite>().enabled)
			yield return null;
		isObasan = false;
		StartCoroutine(CoroutineOjisanActionLoop);
	}
}
