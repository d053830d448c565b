/*
 * Settings screen with SE and BGM toggles. Each toggle flips the stored flag through AudioManager
 * and repaints both buttons from DataManager's flags. The close button returns to the help scene
 * once, latched by isChanged.
 */
using UnityEngine;

public class SettingsSceneGUI : MonoBehaviour
{
	public bool isChanged						= false;

	private Transform config;
	
	private UISprite imageBtnConfigSE;
	private UISprite imageBtnConfigBGM;

	// Use this for initialization
	void Awake()
	{
		config = transform.FindChild( "Config" );
		imageBtnConfigSE = config.FindChild( "BtnConfigSE" ).GetComponent<UISprite>();
		imageBtnConfigBGM = config.FindChild( "BtnConfigBGM" ).GetComponent<UISprite>();
	}

	void Start ()
	{
		RedisplayConfig();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void RedisplayConfig()
	{
		// Both sprites are read from DataManager, so a toggle shows only after AudioManager has
		// stored the new value.
		imageBtnConfigSE.spriteName = DataManager.Instance.SeEnabled ? "btn_config_on" : "btn_config_off";
		imageBtnConfigBGM.spriteName = DataManager.Instance.BgmEnabled ? "btn_config_on" : "btn_config_off";
	}

	public void OnClickBtnConfigSE()
	{
		GoogleAnalytics.TrackPageView( GAEvent.Button.Help.SettingsSE );
		// Flips the current stored value, so each tap alternates on and off.
		AudioManager.SetSeEnabled( !DataManager.Instance.SeEnabled );
		AudioManager.PlaySe( AudioManager.SE.Decide );
		RedisplayConfig();
	}

	public void OnClickBtnConfigBGM()
	{
		AudioManager.PlaySe( AudioManager.SE.Decide );
		GoogleAnalytics.TrackPageView( GAEvent.Button.Help.SettingsBGM );
		// The sound plays before this toggle, so it follows the SE setting and not the BGM one.
		AudioManager.SetBgmEnabled( !DataManager.Instance.BgmEnabled );
		RedisplayConfig();
	}

	public void OnClickBtnClose()
	{
		if( isChanged ) return;
		isChanged = true;
		AudioManager.PlaySe( AudioManager.SE.Decide );
		AppManager.ChangeScene( AppConst.SceneNameHelp );
	}

}
