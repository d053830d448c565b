/*
 * Shows a six-step how-to window. Awake finds one image per step by child name. The window tap
 * moves to the next step, up to MaxStep, and the step buttons jump to a step. Both go through
 * FadeHowTo, which fades out the current image, pauses, and then shows and fades in the new one.
 * ChangeStep stops any running fade first, so the latest tap wins.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HowToPlaySceneGUI : MonoBehaviour
{
	public const int MaxStep = 6;						// ステップ数の上限

	public const string CoroutineFadeHowTo = "FadeHowTo";

	public bool isChanged						= false;
	public int nowStep							= 1;

	private UISprite howToWindow;
	private Transform step;
	private Dictionary<int, UISprite> imageSteps;
	public float waitFade;								// step4→5以外のフェードアウト・インの間隔
	public float timeFade;								// フェードアウト・インを完了するまでの時間

	// Use this for initialization
	void Awake()
	{
		howToWindow = transform.FindChild( "HowToWindow" ).GetComponent<UISprite>();
		step = howToWindow.transform.FindChild( "Step" );
		imageSteps = new Dictionary<int, UISprite>();
		for( int i = 1; i <= MaxStep; i++ )
			imageSteps.Add( i, step.FindChild( "ImageStep" + i ).GetComponent<UISprite>() );
	}

	void Start ()
	{
		ChangeStep( nowStep, false );
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void OnClickBtnClose()
	{
		if( isChanged ) return;
		isChanged = true;
		AudioManager.PlaySe( AudioManager.SE.Decide );
		AppManager.ChangeScene( AppConst.SceneNameHelp );
	}

	public void ChangeStep(int stepNum, bool isAnimation = true)
	{
		StopCoroutine( CoroutineFadeHowTo );
		if( isAnimation )
			StartCoroutine( CoroutineFadeHowTo, stepNum );
		else
			SetHowToWindow( stepNum );
	}

	// 今のステップをフェードアウトし、間隔をおいて次のステップをフェードイン
	IEnumerator FadeHowTo(int stepNum)
	{
		TweenAlpha.Begin( imageSteps[nowStep].gameObject, timeFade, 0f );
		yield return new WaitForSeconds( timeFade );
		// The pause is skipped only from step 4 to 5. A 4→5 change takes timeFade before the
		// fade-in, while 3→4 takes timeFade + waitFade.
		if( nowStep != 4 || stepNum != 5 )
			yield return new WaitForSeconds( waitFade );

		SetHowToWindow( stepNum );
		// SetHowToWindow has just reset alpha to 1, so it is set back to 0 for the fade-in.
		imageSteps[stepNum].alpha = 0f;
		TweenAlpha.Begin( imageSteps[stepNum].gameObject, timeFade, 1f );
	}

	public void SetHowToWindow(int stepNum)
	{
		nowStep = stepNum;
		foreach( KeyValuePair<int, UISprite> imageStep in imageSteps )
		{
			imageStep.Value.gameObject.SetActive( imageStep.Key == stepNum );
			// Alpha is restored to 1 so that an image faded out earlier shows fully when shown
			// without animation.
			imageStep.Value.alpha = 1f;
		}
	}

	public void OnClickBtnHowToWindow()
	{
		if( nowStep < MaxStep )
			ChangeStep( nowStep + 1 );
	}

	public void OnClickBtnStep1()
	{
		ChangeStep( 1 );
	}
	
	public void OnClickBtnStep2()
	{
		ChangeStep( 2 );
	}
	
	public void OnClickBtnStep3()
	{
		ChangeStep( 3 );
	}

	public void OnClickBtnStep4()
	{
		ChangeStep( 4 );
	}

	public void OnClickBtnStep5()
	{
		ChangeStep( 5 );
	}

	public void OnClickBtnStep6()
	{
		ChangeStep( 6 );
	}
}
