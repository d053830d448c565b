/*
 * Help menu buttons. The how-to and settings buttons play a sound, log a page view and change
 * scene, latched by isChanged so only the first tap counts. The fan page button opens a URL, is
 * not latched and can be used again.
 */
using UnityEngine;

public class HelpSceneGUI : MonoBehaviour {
	public bool isChanged						= false;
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

	public void OnClickBtnHowToPlay()
	{
		if( isChanged ) return;
		isChanged = true;
		AudioManager.PlaySe( AudioManager.SE.Decide );
		GoogleAnalytics.TrackPageView( GAEvent.Button.Help.HowTo );
		AppManager.ChangeScene( AppConst.SceneNameHowToPlay );
	}

	public void OnClickBtnSettings()
	{
		if( isChanged ) return;
		isChanged = true;
		AudioManager.PlaySe( AudioManager.SE.Decide );
		GoogleAnalytics.TrackPageView( GAEvent.Button.Help.Config );
		AppManager.ChangeScene( AppConst.SceneNameSettings );
	}

	public void OnClickBtnFanPage()
	{
		AudioManager.PlaySe( AudioManager.SE.Decide );
		GoogleAnalytics.TrackPageView( GAEvent.Button.Help.FanHelp );
		AppManager.OpenURL( AppConst.FacebookLinkURL );
	}
}
