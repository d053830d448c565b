using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The tutorial pager. Steps are numbered 1..MaxStep, not from 0.
/// </summary>
public class HowToPlaySceneGUI : MonoBehaviour
{
	/// <summary>
	/// Matches the six step buttons below.
	/// </summary>
	public const int MaxStep = 6;						// ステップ数の上限

	/// <summary>
	/// String coroutine keys must equal the coroutine method's name, or StopCoroutine will not find
	/// it.
	/// </summary>
	public const string CoroutineFadeHowTo = "FadeHowTo";

	public bool isChanged						= false;
	public int nowStep							= 1;

	private UISprite howToWindow;
	private Transform step;
	private Dictionary<int, UISprite> imageSteps;
	/// <summary>
	/// The fade from step 4 to step 5 does not use this gap.
	/// </summary>
	public float waitFade;								// step4→5以外のフェードアウト・インの間隔
	public float timeFade;								// フェードアウト・インを完了するまでの時間

	// Use this for initialization
	void Awake()
	{
	}

	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void OnClickBtnClose()
	{
	}

	/// <summary>
	/// stepNum should be within 1..MaxStep. With isAnimation false, the image switches without
	/// fading.
	/// </summary>
	public void ChangeStep(int stepNum, bool isAnimation = true)
	{
	}

	public void SetHowToWindow(int stepNum)
	{
	}

	public void OnClickBtnHowToWindow()
	{
	}

	public void OnClickBtnStep1()
	{
	}
	
	public void OnClickBtnStep2()
	{
	}
	
	public void OnClickBtnStep3()
	{
	}

	public void OnClickBtnStep4()
	{
	}

	public void OnClickBtnStep5()
	{
	}

	public void OnClickBtnStep6()
	{
	}
}
