using UnityEngine;

/// <summary>
/// The sound settings screen, with separate toggles for sound effects and BGM.
/// </summary>
public class SettingsSceneGUI : MonoBehaviour
{
	public bool isChanged						= false;

	private Transform config;
	
	private UISprite imageBtnConfigSE;
	private UISprite imageBtnConfigBGM;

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

	/// <summary>
	/// Refreshes both toggle images from the current settings. Call it after each toggle.
	/// </summary>
	void RedisplayConfig()
	{
	}

	public void OnClickBtnConfigSE()
	{
	}

	public void OnClickBtnConfigBGM()
	{
	}

	public void OnClickBtnClose()
	{
	}

}
