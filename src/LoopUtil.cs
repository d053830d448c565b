/*
 * Static coroutine helpers: one runs an action after a delay, another does the same in 0.02 s
 * steps, and a third blinks a GameObject with NGUI TweenAlpha. Since the class is a
 * ScriptableObject, a MonoBehaviour must start them with StartCoroutine.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AnimationOrTween;

public class LoopUtil : ScriptableObject {

	private void Start() {
	}

	private void Update() {
	}

	#region UITweenerの裏技

	public static IEnumerator doActionAfterWaitTime( float duration, System.Action action ) {
		yield return new WaitForSeconds( duration );
		action();
	}

	public static IEnumerator doActionAfterDuration( Transform window, float duration, System.Action action ) {
		float time = 0;
		float waitTime = 0.02f; // 画面に与える瞬間的な処理なので半分重くても問題ない

		// The delay is rounded up to whole steps, e.g. a duration of 0.05 takes three waits, about
		// 0.06 s. A duration of 0 or less runs the action at once.
		while( time < duration ) {
			time += waitTime;
			if( time >= duration ) { time = duration; }

			yield return new WaitForSeconds( waitTime );
		}

		action();
	}

	/// <summary>
	/// Blinks the object: shown for timeLook, fades out over timeFade, waits waitFade, fades in, and again.
	/// </summary>
	public static IEnumerator doBlink( GameObject target, float timeLook, float timeFade, float waitFade ) {
		target.SetActive( true );
		// The loop has no exit, so the caller has to stop the coroutine. One cycle lasts timeLook
		// + timeFade + waitFade + timeFade.
		while( true ) {
			yield return new WaitForSeconds( timeLook );
			TweenAlpha.Begin( target, timeFade, 0f );
			yield return new WaitForSeconds( timeFade + waitFade );
			TweenAlpha.Begin( target, timeFade, 1f );
			yield return new WaitForSeconds( timeFade );
		}
	}

	#endregion UITweenerの裏技
}
